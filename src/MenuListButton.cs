/*
 * Abstract base for buttons in a menu list: subclasses draw themselves through DisplayButton, and
 * the group operations walk the shared Buttons list that subclasses assign. Checked and selected
 * state follow purchase state, because SetChecked can never leave a bought button checked and
 * SetSelected marks a button selected only when it is bought. The lookup methods map string ids to
 * buttons in that list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public abstract class MenuListButton
{
    #region Fields

    #region Properties

    public string Id { get; set; }
    public string Name { get; set; }

    /// <summary>
    /// Only this class's methods can change this value, so subclasses go through UncheckAll and
    /// SetChecked.
    /// </summary>
    public bool IsChecked { get; private set; }

    public bool IsBought { get; set; }
    public bool IsSelected { get; set; }

    public string Description { get; protected set; }

    public Texture2D ButtonBackground { get; set; }
    public GUISkin MenuSkin { get; set; }

    #region Info

    [System.Serializable]
    public class ButtonInfo
    {
        #region Fields

        #region Properties

        public Rect backgroundRect;
        public Rect nameRect;

        #endregion

        #endregion
    }

    public ButtonInfo Info { get; set; }
    public ButtonInfo CheckedInfo { get; set; }

    #endregion

    public Font ButtonNameFont { get; set; }

    public List<MenuListButton> Buttons { get; protected set; }

    #endregion

    #endregion

    #region Methods

    #region Public Methods

    /// <summary>
    /// Draw the button
    /// </summary>
    /// <param name="padding">Distance between buttons</param>
    /// <param name="handleTap">Whether it handle the tap</param>
	public abstract void DisplayButton(float padding ,bool handleTap);

    /// <summary>
    /// Unchecks all buttons
    /// </summary>
    public void UncheckAll()
    {
        foreach (MenuListButton button in Buttons)
        {
            button.IsChecked = false;
        }
    }
	public void UnselectAll()
	{
		foreach (MenuListButton button in Buttons)
		{
			button.IsSelected = false;
			
		}
	}

	/// <summary>
	/// Toggles an unbought button, so a checked one becomes unchecked and an unchecked one checked;
	/// a bought button is always forced unchecked.
	/// </summary>
	public void SetChecked(MenuListButton button)
	{
		bool buttonState= button.IsChecked;
		if(button.IsBought)
			button.IsChecked=false;
		else
			button.IsChecked = !buttonState;
	}
	
	public void SetSelected(MenuListButton button)
	{
		button.IsSelected=button.IsBought;
	}

   
    private MenuListButton GetButtonById(string id)
    {
        // First throws InvalidOperationException when no button has the id; if several share it,
        // the earliest in Buttons is returned.
        return Buttons.Where(button => button.Id == id).First();
    }

    public List<MenuListButton> GetButtonsById(List<string> ids)
    {
        // Keeps the order of ids, so a repeated id yields the same button twice, and any unknown
        // id makes the whole call throw.
        return ids.Select(id => GetButtonById(id)).ToList();
    }

    public List<MenuListButton> GetNonBoughtButtonsById(List<string> ids)
    {
        return GetButtonsById(ids).Where(button => !button.IsBought).ToList();
    }

    #endregion

    #endregion
}
