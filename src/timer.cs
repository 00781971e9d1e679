using UnityEngine;

public class timer : MonoBehaviour {

	
	float starttime = 0;
	public string texttime;
	public int count , min , sec;
	
	public static timer instance;
	
	// Use this for initialization
	void Awake () 
	{
		starttime = Time.time;
		instance = this;
	}
	
	void ShowTimer()
	{
		
		count++;
		min = count / 60;
		sec = count % 60;
		
		// The text changes only while gametimer is on; otherwise the last string is shown again.
		if(GameController.Instance.gametimer == true)
		{
			
			if(sec <10)
			{
				int tempsec = 0;
				// Seconds under 10 get a leading zero, and minutes too when under 10: a count of
				// 65 gives 01:05.
				texttime = string.Format("{0}{1}:{2}{3}", min < 10 ? tempsec.ToString() : "", min.ToString(), tempsec.ToString() , sec.ToString());
			}
			else if(min <10)
			{
				int tempmin = 0;
				texttime = string.Format("{0}{1}:{2}", tempmin.ToString() , min.ToString(), sec.ToString());
			}
			else
			{
				texttime = string.Format("{0}:{1}", min.ToString(), sec.ToString());	
			}
		}
		gameObject.guiText.text= texttime;
	}
	
	public void ResetTimer()
	{
		CancelInvoke("ShowTimer");
		// Starting at -1 lets the immediate first ShowTimer call raise count to 0.
		count = -1;
		InvokeRepeating("ShowTimer" , 0.0f, 1.0f);	
	}
	
}
