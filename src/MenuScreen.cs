/*
 * Builds and drives a menu screen as a MonoBehaviour. Start creates the header text, background
 * and cloud textures, and Update drifts the clouds by wall-clock time. Each OnGUI raises two
 * events so other code can draw its own items: one event is drawn inside a touch-driven scroll
 * view, and the scroll speed is averaged over recent drag deltas. A modal Yes/No or OK dialog is
 * requested through the public ShowDialog and drawn each OnGUI while IsDialogShown is true; while
 * it is shown, both events receive false so taps are ignored. Start must run before Update or
 * OnGUI, because it sets each cloud's guiTexture, the deltas buffer and dialogParams.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class MenuScreen : UnityEngine.MonoBehaviour
{
    [Serializable]
    public class MenuCloud
    {
        public UnityEngine.Texture2D image;
        /// <summary>
        /// Added to pos.x, multiplied by elapsed seconds, in DrawClouds. For example, speed 0.05
        /// carries a cloud across the 1.4-unit span from -0.2 to 1.2 in 28 seconds.
        /// </summary>
        public float                 speed;
        public UnityEngine.Vector2   startingPos;
        /// <summary>
        /// Both hidden fields are filled in Start: guiTexture by CreateGuiTexture, and pos from
        /// startingPos.
        /// </summary>
        [UnityEngine.HideInInspector] public UnityEngine.GUITexture guiTexture;
        [UnityEngine.HideInInspector] public UnityEngine.Vector2    pos;
    }

    [Serializable]
    public class MenuText
    {
        public UnityEngine.Font	    font;
        public UnityEngine.Vector2	position;
        public string				text;
    }

    [Serializable]
    public class ButtonsSeriesInfo
    {
        /// <summary>
        /// labelRect is passed through Tools.ScaleRect. labelBottomPadding is the offset of the
        /// first button. Only the height of buttonsPadding is used, as the step between buttons.
        /// labelTopPadding is added to the height that DisplayButtonsSeries returns.
        /// </summary>
        public UnityEngine.Rect labelRect;
        public float            labelBottomPadding;
        public float            labelTopPadding;
        public UnityEngine.Rect buttonsPadding;
    }

    [Serializable]
    public class DialogParams
    {
        public UnityEngine.GUISkin   MenuSkin;
        public UnityEngine.GUISkin   InGameMenu;

        public UnityEngine.Font      MessageFont;

        public UnityEngine.Rect      LabelRect;
        public UnityEngine.Rect      MessageRect;
        /// <summary>
        /// The Yes button uses the negated x of ButtonsRect and the No button uses x as given, so
        /// the pair mirror each other about x = 0. The OK button uses x = 0.
        /// </summary>
        public UnityEngine.Rect      ButtonsRect;
        public UnityEngine.Rect      FrameRect;

        public UnityEngine.Texture2D Background;
        public UnityEngine.Texture2D Frame;
    }

    [Serializable]
    public class DialogInfo
    {
        public delegate void DialogEventHandler();

        public enum DialogButtonsType
        {
            YesNo,
            Ok
        }

        public string           Label;
        public string           Message;
        public DialogButtonsType ButtonsType;

        /// <summary>
        /// The public ShowDialog subscribes the caller's handler first, then one that clears
        /// IsDialogShown, so the dialog closes after the caller's code runs.
        /// </summary>
        public event DialogEventHandler OnYes;
        public event DialogEventHandler OnNo;
        public event DialogEventHandler OnOk;

        public DialogParams Params;

        /// <summary>
        /// Raises OnYes only if it has subscribers. NoClicked and OkClicked follow the same
        /// pattern.
        /// </summary>
        public void YesClicked()
        {
            if (OnYes != null)
                OnYes();
        }

        public void NoClicked()
        {
            if (OnNo != null)
                OnNo();
        }

        public void OkClicked()
        {
            if (OnOk != null)
                OnOk();
        }
    }

    /// <summary>
    /// handleTap is false while a dialog is shown, or when the current touch was released more than
    /// MoveDelta away from where it began.
    /// </summary>
    public delegate void MenuScreenEventHandler(bool handleTap);

    /// <summary>
    /// Serves three purposes: the scaled distance that separates a tap from a drag, the side length
    /// of the store arrow, and the upper bound of the arrow's bounce counter.
    /// </summary>
    const Single MoveDelta = 100f;

    public UnityEngine.GUISkin menuSkin;
    public UnityEngine.Texture2D background;
    public List<MenuCloud> clouds;
    public Single cloudsSize;
    public MenuText header;
    public UnityEngine.Rect scrollViewRect;
    public Single scrollHeight;
    public UnityEngine.Texture storeArrow;
    /// <summary>
    /// State for the bouncing store arrow. No shown code assigns arrowX, so it keeps its default of
    /// 0. arrowDelta moves by arrowUpDown (±1) each OnGUI.
    /// </summary>
    Single arrowX;
    Single arrowY = 65f;
    Single arrowDelta = 1f;
    Single arrowUpDown = 1f;
    
    /// <summary>
    /// Wall-clock time of the last cloud move. DrawClouds measures elapsed time from this value.
    /// </summary>
    DateTime lastCloudsDrawn;

    public event MenuScreenEventHandler OnScrollViewGUI;
    public event MenuScreenEventHandler OnNonScrollViewGUI;

    UnityEngine.Vector2 scrollPosition;

    /// <summary>
    /// Fixed-length window of the most recent drag deltas. Its length is scrollSmoothness, and
    /// SmoothDelta averages it.
    /// </summary>
    List<UnityEngine.Vector2> deltas;

    /// <summary>
    /// Read only by ResetDeltas in Start, so it must be set in the inspector beforehand.
    /// </summary>
    public Int32 scrollSmoothness;

    Int32 scrollTouchId;
    /// <summary>
    /// Screen position where the first touch began. It is compared with the release position to
    /// tell a tap from a drag.
    /// </summary>
    UnityEngine.Vector2 scrollTouchStartPos;

    [UnityEngine.HideInInspector]
    public DialogParams dialogParams;
    DialogInfo dialogInfo;

    /// <summary>
    /// Creates a child GameObject with a GUITexture at pos in the parent's local space. pixelInset
    /// defaults to an all-zero rect, so the element's size comes from the transform scale, as the
    /// clouds in Start rely on.
    /// </summary>
    public static UnityEngine.GUITexture CreateGuiTexture(string name, UnityEngine.Transform guiParent, UnityEngine.Vector3 pos, UnityEngine.Texture2D texture, System.Nullable<UnityEngine.Rect> pixelInset = null) {
        UnityEngine.GameObject go = new UnityEngine.GameObject(name);
        go.transform.parent = guiParent;
        go.transform.localPosition = pos;
        UnityEngine.GUITexture guiTexture = go.AddComponent<UnityEngine.GUITexture>();
        guiTexture.texture = texture;
        guiTexture.pixelInset = pixelInset != null ? pixelInset.Value : new UnityEngine.Rect(0f, 0f, 0f, 0f);
        return guiTexture;
    }

    /// <summary>
    /// Creates a GUIText, plus a second GUIText meant as a shadow. The shadow is parented,
    /// positioned and styled only when content contains "Pause", and it gets its text only when
    /// gameObjectName is "Pause". Font size follows Screen.height: 35 up to 520, 50 up to 1200, 70
    /// from 2000, and 90 for heights between 1201 and 1999. The shadow is always one point larger.
    /// For example, a 1080-pixel screen gives 50 and 51.
    /// </summary>
    static UnityEngine.GUIText CreateGuiText(string name, UnityEngine.Transform guiParent, UnityEngine.Vector3 pos,
                UnityEngine.Font font, string content, string gameObjectName)
    {
        UnityEngine.GameObject go = new UnityEngine.GameObject(name);
        go.transform.parent = guiParent;
        go.transform.localPosition = pos;
        UnityEngine.GUIText guiText = go.AddComponent<UnityEngine.GUIText>();
        guiText.font = font;

        UnityEngine.GameObject shadow_go = new UnityEngine.GameObject(name);
        UnityEngine.GUIText guiShadowText = shadow_go.AddComponent<UnityEngine.GUIText>();
        UnityEngine.Debug.Log("screeen height = " + UnityEngine.Screen.height);

        if (content.Contains("Pause"))
        {
            shadow_go.transform.parent = guiParent;
            shadow_go.transform.localPosition = pos;
            guiShadowText.anchor = UnityEngine.TextAnchor.MiddleCenter;
            guiShadowText.fontStyle = UnityEngine.FontStyle.Bold;
            guiShadowText.font = font;
        }

        if (UnityEngine.Screen.height <= 520) {
            guiText.fontSize = 35;
            guiShadowText.fontSize = 36;
        }
        else if (UnityEngine.Screen.height <= 1200) {
            guiText.fontSize = 50;
            guiShadowText.fontSize = 51;
        }
        else if (UnityEngine.Screen.height >= 2000) {
            guiShadowText.fontSize = 71;
            guiText.fontSize = 70;
        }
        else {
            guiText.fontSize = 90;
            guiShadowText.fontSize = 91;
        }
        guiText.material.color = UnityEngine.Color.white;

        // The colour depends on the owner's object name, not on the text. It is red for
        // DeathScreen or ForInApp, yellow over a black shadow for Pause, and white otherwise.
        if (gameObjectName == "DeathScreen" || gameObjectName == "ForInApp") {
            guiText.material.color = UnityEngine.Color.red;
        }
        else if (gameObjectName == "Pause") {
            guiText.material.color = UnityEngine.Color.yellow;
            guiShadowText.material.color = UnityEngine.Color.black;
            guiShadowText.text = content;
        }

        guiText.text = content;
        guiText.anchor = UnityEngine.TextAnchor.MiddleCenter;

        return guiText;
    }

    /// <summary>
    /// Restarts the cloud clock, so the next DrawClouds moves clouds only by the time since this
    /// call.
    /// </summary>
    public void ResetCloudsDeltaTime() {
        lastCloudsDrawn = DateTime.Now;
    }
    
    void Start() {
        dialogParams = new DialogParams() {
            MenuSkin 	= UnityEngine.Resources.Load("DM_GUI_Menu_Skin") as UnityEngine.GUISkin,
            InGameMenu 	= UnityEngine.Resources.Load("DM_GUI_In-Game_Menu_Skin") as UnityEngine.GUISkin,

            LabelRect   = new UnityEngine.Rect(0f, 150f, 300f, 50f),
            MessageRect = new UnityEngine.Rect(0f, 165f, 180f, 100f),
            ButtonsRect = new UnityEngine.Rect(45f, 250f, 85f, 20f),
            FrameRect	= new UnityEngine.Rect(0f, 70f, 240f, 300f),

            Background	= UnityEngine.Resources.Load("dialog-background") as UnityEngine.Texture2D,
            Frame		= UnityEngine.Resources.Load("dialog-frame") as UnityEngine.Texture2D
        };

        CreateGuiText("Header", transform, header.position, header.font, header.text, gameObject.name);
        // The background is centred at z 0.5. Clouds are placed at z 1, so they draw above it.
        CreateGuiTexture("Background", transform, new UnityEngine.Vector3(0.5f, 0.5f, 0.5f), background);

        foreach (var cloud in clouds) {
            cloud.pos = cloud.startingPos;
            cloud.guiTexture = CreateGuiTexture("Cloud", transform, UnityEngine.Vector3.zero, cloud.image);
            // The height is divided by the screen's height/width ratio so clouds keep their image
            // proportions. For example, a 200x100 image with cloudsSize 0.001 on a 1920x1080
            // screen gets scale (0.2, 0.178), which is 384x192 pixels, still 2:1.
            cloud.guiTexture.transform.localScale = new UnityEngine.Vector3(cloud.image.width * cloudsSize, (cloud.image.height * cloudsSize)/ ((float)UnityEngine.Screen.height/UnityEngine.Screen.width), 1f);
        }

        ResetCloudsDeltaTime();

        scrollPosition = UnityEngine.Vector2.zero;
        // The drag window starts as scrollSmoothness zero vectors, so the initial scroll speed is
        // zero.
        ResetDeltas();
    }

    void Update() {
        DrawClouds();
    }

    void DrawClouds() {
        // Seconds since the previous call or since ResetCloudsDeltaTime, measured with
        // DateTime.Now.
        var timeInterval = (DateTime.Now - lastCloudsDrawn).TotalMilliseconds / 1000;

        foreach (var cloud in clouds) {
            cloud.pos += new UnityEngine.Vector2(cloud.speed * (float)timeInterval, 0.0f);
            // A cloud past 1.2 restarts at -0.2, off-screen left, at its starting height.
            if (cloud.pos.x >= 1.2f) {
                cloud.pos = new UnityEngine.Vector2(-0.2f, cloud.startingPos.y);
            }
            cloud.guiTexture.transform.localPosition = new UnityEngine.Vector3(cloud.pos.x, cloud.pos.y, 1f);
        }

        lastCloudsDrawn = DateTime.Now;
    }


	/// <summary>
	/// Draws one row per dictionary entry, in the dictionary's enumeration order. The key is
	/// right-aligned, shifted left by half of padding.x. The value is left-aligned, shifted right
	/// by the same amount. Each row is padding.y below the previous one. Font size is 50, except 45
	/// for screen heights from 1201 to 1999.
	/// </summary>
	public static void DisplayListPair(Dictionary<string, string> lists, UnityEngine.GUISkin skin,
		UnityEngine.Font fontRight, UnityEngine.Font fontLeft, UnityEngine.Rect rect, UnityEngine.Vector2 padding) {
		UnityEngine.GUI.skin = skin;

        var labelStyleLeft = new UnityEngine.GUIStyle() {
            font = fontLeft,
            alignment = UnityEngine.TextAnchor.MiddleRight,
            normal = {
                textColor =  new UnityEngine.Color(1f, 1f, 1f),
            }
        };

        var labelStyleRight = new UnityEngine.GUIStyle() {
            font = fontRight,
            alignment = UnityEngine.TextAnchor.MiddleLeft,
            normal = {
                textColor = UnityEngine.Color.white,
            }
        };

        if (UnityEngine.Screen.height <= 520) {
            labelStyleLeft.fontSize = 50;
            labelStyleRight.fontSize = 50;
        }
        else if (UnityEngine.Screen.height <= 1200) {
            labelStyleRight.fontSize = 50;
            labelStyleLeft.fontSize = 50;
        }
        else if (UnityEngine.Screen.height >= 2000) {
            labelStyleRight.fontSize = 50;
            labelStyleLeft.fontSize = 50;
        }
        else {
            labelStyleRight.fontSize = 45;
            labelStyleLeft.fontSize = 45;
        }

        var offset = 0f;

		foreach (var pair in lists) {
            UnityEngine.GUI.Label(Tools.ScaledRect(rect.x - padding.x / 2, rect.y + offset, rect.width/2, rect.height), pair.Key, labelStyleLeft);
            UnityEngine.GUI.Label(Tools.ScaledRect(rect.x + padding.x / 2, rect.y + offset, rect.width/2, rect.height), pair.Value, labelStyleRight);
            offset += padding.y;
		}
    }

    void ResetDeltas() {
        deltas = new List<UnityEngine.Vector2>();

        for (var i = 0; i != scrollSmoothness; ++i) {
            deltas.Add(UnityEngine.Vector2.zero);
        }
    }

    /// <summary>
    /// Appends the newest delta and drops the oldest, so the window length never changes.
    /// </summary>
    void UpdateDelta(UnityEngine.Vector2 delta) {
        deltas.Add(delta);
        deltas.RemoveAt(0);
    }

    /// <summary>
    /// Mean of the window. For example, with four entries (0,40), (0,40), (0,0), (0,0), it returns
    /// (0,20). After a drag stops, zeros push the old values out, so scrolling slows to a stop over
    /// scrollSmoothness frames.
    /// </summary>
    UnityEngine.Vector2 SmoothDelta {
        get {
            return deltas.Aggregate(UnityEngine.Vector2.zero, (current, delta) => current + delta) / deltas.Count;
        }
    }

    /// <summary>
    /// Set by the public ShowDialog. Cleared by the handlers it appends to each dialog event.
    /// </summary>
    Boolean IsDialogShown {
        get;
        set;

    }

    void OnGUI() {
        if (IsDialogShown) {
            ShowDialog();
        }
        
        if (OnNonScrollViewGUI != null) {
            OnNonScrollViewGUI(!IsDialogShown);
        }

        if (OnScrollViewGUI != null) {
            UnityEngine.GUI.skin = menuSkin;
            // The rect is widened by the scrollbar width plus 1 and shifted left by half that
            // width, so the vertical scrollbar does not eat into the content area.
            var tr = Tools.ScaledRect(scrollViewRect.x, scrollViewRect.y, scrollViewRect.width, scrollViewRect.height, true);
            tr.width += UnityEngine.GUI.skin.verticalScrollbar.fixedWidth + 1;
            tr.x -= UnityEngine.GUI.skin.verticalScrollbar.fixedWidth / 2;

            if (!IsDialogShown) {
                if (UnityEngine.Input.touchCount > 0 && UnityEngine.Input.touches[0].phase == UnityEngine.TouchPhase.Began) {
                    scrollTouchStartPos = UnityEngine.Input.touches[0].position;
                }
                // Only a moving first touch inside the view adds a delta, amplified five times.
                // Any other frame pushes a zero, so momentum decays.
                if (UnityEngine.Input.touchCount > 0 && UnityEngine.Input.touches[0].phase == UnityEngine.TouchPhase.Moved && Tools.IsInsideRect(UnityEngine.Input.touches[0].position, tr)) {
                    UpdateDelta(UnityEngine.Input.touches[0].deltaPosition * 5);
                } else {
                    UpdateDelta(UnityEngine.Vector2.zero);
                }
                scrollPosition += SmoothDelta / Tools.ScreenHeightCoefficient;
            }

            // Storing the returned position keeps scrollPosition in step with dragging the
            // scrollbar. Content height is scrollHeight, and the vertical scrollbar is always
            // shown.
            scrollPosition = UnityEngine.GUI.BeginScrollView(tr, scrollPosition,
				Tools.ScaledRect(0f, 0f, scrollViewRect.width, scrollHeight, true), false, true);

            // A tap counts when there is no touch, when the touch has not ended or been cancelled,
            // or when it ended within MoveDelta scaled units of its start. For example, a release
            // 150 units from the start yields false, so lifting a finger after a drag does not
            // press a button.
            var handleTap = UnityEngine.Input.touchCount <= 0 ||
                ((UnityEngine.Input.touches[0].phase != UnityEngine.TouchPhase.Ended && UnityEngine.Input.touches[0].phase != UnityEngine.TouchPhase.Canceled) ||
                Tools.ScaleScalar((UnityEngine.Input.touches[0].position - scrollTouchStartPos).magnitude) <= MoveDelta
                );

            handleTap = handleTap && !IsDialogShown;
        

            OnScrollViewGUI(handleTap);

            UnityEngine.GUI.EndScrollView();
        }

        if (IsDialogShown) {
            ShowDialog();
        }

        // The H and S keys set the StoreArrow preference to 1 and 0 respectively.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.H)) {
            UnityEngine.PlayerPrefs.SetInt("StoreArrow", 1);
        }
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.S))
        {
            UnityEngine.PlayerPrefs.SetInt("StoreArrow", 0);

        }
        if (SelectModeSceneController.Instance != null && SelectModeSceneController.Instance.CurrentType == SelectModeSceneController.UIType.StoreMenu &&
            StoreMenuController.GameScrollArrow)
        {
            // Any noticeable scroll motion while the arrow is shown sets StoreArrow to 1.
            if (UnityEngine.Mathf.Abs(SmoothDelta.y) > 0.01f) {
                UnityEngine.PlayerPrefs.SetInt("StoreArrow", 1);
            }
            // Saves GUI.depth and restores it after drawing, so the depth change affects only the
            // arrow.
            var dep = UnityEngine.GUI.depth;
            UnityEngine.GUI.depth = 1;

            // The counter rises from 1 to 100, flips, falls to -1, then flips again. Dividing by 8
            // makes the arrow bob about 12.6 units below arrowY.
            if (arrowDelta >= MoveDelta || arrowDelta < 0)
                arrowUpDown = -arrowUpDown;

            arrowDelta += arrowUpDown;

            UnityEngine.GUI.DrawTexture(Tools.ScaleRect(new UnityEngine.Rect(arrowX, arrowY + arrowDelta / 8,
                MoveDelta, MoveDelta), true, true), UnityEngine.Resources.Load("menuStoreArrow") as UnityEngine.Texture);
            UnityEngine.GUI.depth = dep;
        }
    }



    /// <summary>
    /// Draws a centred label, then the buttons from labelBottomPadding downward, and returns the
    /// height used. For example, with padding 50, step 60, labelTopPadding 20 and three unchecked
    /// buttons, the offset goes 50, 110, 170, 230, and the method returns 230 − 60 + 20 = 190.
    /// </summary>
    public Single DisplayButtonsSeries(String label, List<MenuListButton> buttons, 
                                        ButtonsSeriesInfo info, Boolean handleTap) {
        UnityEngine.GUIStyle labelStyle = new UnityEngine.GUIStyle() {
             font = header.font,
            
			alignment = UnityEngine.TextAnchor.MiddleCenter,
            normal = {
                textColor = new UnityEngine.Color(1f, 0.85f, 0f),
            }
        };

        // Label sizes: 25 up to 520, 45 up to 1200, 50 from 2000, and 45 in between.
        if (UnityEngine.Screen.height <= 520) {
            labelStyle.fontSize = 25;
        }
        else if (UnityEngine.Screen.height <= 1200) {
            labelStyle.fontSize = 45;
        }
        else if (UnityEngine.Screen.height >= 2000) {
            labelStyle.fontSize = 50;
        } else {
            labelStyle.fontSize = 45;
        }

        UnityEngine.GUI.Label(Tools.ScaleRect(info.labelRect, true), label, labelStyle);

        var offset = info.labelBottomPadding;

        foreach (var button in buttons) {
            button.DisplayButton(offset, handleTap);

            offset += info.buttonsPadding.height;
            // A checked button is taller by the difference between its checked and normal
            // background heights, and that difference pushes the following buttons down.
            if (button.IsChecked) {
                offset += button.CheckedInfo.backgroundRect.height - button.Info.backgroundRect.height;
            }
        }

        return offset - info.buttonsPadding.height + info.labelTopPadding;
    }

	/// <summary>
	/// Ignored while a dialog is already shown, so the first request wins until a button closes it.
	/// Null handlers add nothing. Only the event that matches buttonsType can fire.
	/// </summary>
	public void ShowDialog(String label, String message, DialogInfo.DialogButtonsType buttonsType,
		DialogInfo.DialogEventHandler onYes = null, DialogInfo.DialogEventHandler onNo = null, DialogInfo.DialogEventHandler onOk = null)
	{
        if (IsDialogShown) {
            return;
        }
        
        IsDialogShown = true;
        dialogInfo = new DialogInfo() {
            Label 		= label,
            Message		= message,
            Params		= dialogParams,
			ButtonsType = buttonsType
		};
		dialogInfo.OnNo += onNo;
		dialogInfo.OnNo += delegate() {
			IsDialogShown = false;
		};
		dialogInfo.OnYes += onYes;
		dialogInfo.OnYes += delegate() {
			IsDialogShown = false;
		};
		dialogInfo.OnOk += onOk;
		dialogInfo.OnOk += delegate() {
			IsDialogShown = false;
		};
	}

    /// <summary>
    /// Draws the current dialog from dialogInfo, which must already have been set by the public
    /// ShowDialog. The font sizes set here change the MenuSkin's own button and label styles, so
    /// they persist for any later user of that skin.
    /// </summary>
    void ShowDialog() {
        UnityEngine.GUI.skin = dialogInfo.Params.MenuSkin;

        if (UnityEngine.Screen.height <= 520) {
            UnityEngine.GUI.skin.button.fontSize = 25;
            UnityEngine.GUI.skin.label.fontSize = 25;
        }
        else if (UnityEngine.Screen.height <= 1200) {
            UnityEngine.GUI.skin.button.fontSize = 50;
            UnityEngine.GUI.skin.label.fontSize = 50;
        }
        else if (UnityEngine.Screen.height >= 2000) {
            UnityEngine.GUI.skin.button.fontSize = 50;
            UnityEngine.GUI.skin.label.fontSize = 50;
        }else {
            UnityEngine.GUI.skin.button.fontSize = 45;
            UnityEngine.GUI.skin.label.fontSize = 45;
        }

        UnityEngine.GUI.color = new UnityEngine.Color(1f, 1f, 1f, 0.6f);
        // A rect twice the screen size, offset by half, covers the whole screen with the
        // background at 60% alpha. The colour is then reset so later elements draw opaque.
        UnityEngine.GUI.Label(new UnityEngine.Rect(-0.5f * UnityEngine.Screen.width, -0.5f * UnityEngine.Screen.height, 2 * UnityEngine.Screen.width, 2 * UnityEngine.Screen.height), dialogInfo.Params.Background, dialogInfo.Params.InGameMenu.button);
        UnityEngine.GUI.color = new UnityEngine.Color(1f, 1f, 1f, 1f);

        UnityEngine.GUI.Label(Tools.ScaleRect(dialogInfo.Params.FrameRect, true), dialogInfo.Params.Frame, dialogInfo.Params.InGameMenu.button);

        // A copy of the skin's label style, so the alignment, colour and fixed size 45 set here do
        // not alter the skin itself.
        UnityEngine.GUIStyle labelStyle = new UnityEngine.GUIStyle(UnityEngine.GUI.skin.label);
        labelStyle.alignment = UnityEngine.TextAnchor.MiddleCenter;
        labelStyle.fontSize = 45;
        labelStyle.normal.textColor = new UnityEngine.Color(1f, 1f, 1f);

        UnityEngine.GUI.Label(Tools.ScaleRect(dialogInfo.Params.LabelRect, true), dialogInfo.Label, labelStyle);

        UnityEngine.GUIStyle messageStyle = new UnityEngine.GUIStyle() {
            font = dialogInfo.Params.MessageFont,
            alignment = UnityEngine.TextAnchor.MiddleLeft,
            fontSize = 30,
            normal = {
                textColor = new UnityEngine.Color(1f, 1f, 1f),
            },

            wordWrap = true
        };

        UnityEngine.GUI.Label(Tools.ScaleRect(dialogInfo.Params.MessageRect, true), dialogInfo.Message, messageStyle);

		if (dialogInfo.ButtonsType == DialogInfo.DialogButtonsType.YesNo)
		{
	        // Each button fires its dialog event only when AudioController.ButtonSound reports a
	        // press for that rect.
	        if (AudioController.ButtonSound(Tools.ScaledRect(-dialogInfo.Params.ButtonsRect.x, dialogInfo.Params.ButtonsRect.y,
	            dialogInfo.Params.ButtonsRect.width, dialogInfo.Params.ButtonsRect.height, true), "Yes")) {
	            dialogInfo.YesClicked();
	        }

	        if (AudioController.ButtonSound(Tools.ScaledRect(dialogInfo.Params.ButtonsRect.x, dialogInfo.Params.ButtonsRect.y,
	            dialogInfo.Params.ButtonsRect.width, dialogInfo.Params.ButtonsRect.height, true), "No")) {
	            dialogInfo.NoClicked();
	        }
		}
		else if (dialogInfo.ButtonsType == DialogInfo.DialogButtonsType.Ok)
		{
			if (AudioController.ButtonSound(Tools.ScaledRect(0f, dialogInfo.Params.ButtonsRect.y,
				dialogInfo.Params.ButtonsRect.width, dialogInfo.Params.ButtonsRect.height, true), "OK"))
			{
				dialogInfo.OkClicked();
			}
		}

    }
}
