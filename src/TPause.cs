/*
 * Shows and hides a spinning pause image. Escape pauses the engine and starts the opening
 * animation. setDisactivatePauseScreen starts the closing animation, which unpauses the engine
 * only once the scale reaches zero. Start also hides the trophy panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class TPause : MonoBehaviour {

	private EngineController engineScript;
	public bool activatePauseScreen;
	private float rotationAngleZ, scaleImage;
	private bool disactivatePauseScreen=false;

	private Image imgPause;
	public float redColor, greenColor, blueColor;
	private bool colorRedPingPong;
	private bool colorGreenPingPong;
	private bool colorBluePingPong;

	
	// Use this for initialization
	void Start () {
		engineScript = GameObject.Find (GameConstants.OBJ_ENGINE).GetComponent<EngineController>();
		transform.localScale =new Vector3(0,0,0);
		imgPause = GetComponent<Image>();
		blueColor=255;
		greenColor =255;
		redColor =255;

		GameObject.Find(GameConstants.OBJ_PANEL_ARCHIVIEMENT).transform.localScale =new Vector3(0,0,0);
	}
	
	// Update is called once per frame
	void Update () {
		checkExit();
		managePauseScreen();
	}

	private void checkExit()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			engineScript.isPauseGame =true;
			activatePauseScreen=true;
		}
	}

	private void managePauseScreen()
	{
		if (activatePauseScreen) 
		{
					transform.position = new Vector2(Screen.width/2, Screen.height/2);

			
			
					// Opening takes 18 frames to spin 360 degrees in 20-degree steps and about 20
					// frames to reach full scale in 0.05 steps. Closing reverses both.
					if(rotationAngleZ<360)
						rotationAngleZ +=20;
			
					transform.rotation = Quaternion.Euler(0,0,rotationAngleZ);

					if(scaleImage<1)
						scaleImage+= 0.05f;
			
					transform.localScale = new Vector3(scaleImage,scaleImage,scaleImage);

					// Colours are kept in a 0 to 255 range and divided by 255 when applied. Red
					// alone sets the direction, swinging between 150 and 255. Green and blue take
					// their own random steps, so they can drift to other values.
					if(!colorRedPingPong)
					{
						if(redColor >150)
						{
							redColor -= Random.Range(0.1f,0.9f);
							greenColor-=Random.Range(0.1f,0.9f);
							blueColor-=Random.Range(0.1f,0.9f);
						}
						else
							colorRedPingPong =true;
					}
					else
					{
						if(redColor <255)
						{
							redColor += Random.Range(0.1f,0.9f);
							greenColor+=Random.Range(0.1f,0.9f);
							blueColor +=Random.Range(0.1f,0.9f);
						}
						else
							colorRedPingPong =false;
					}

					imgPause.color = new Color(redColor/255f,greenColor/255f,blueColor/255f,1);
		}

		if(disactivatePauseScreen)
		{
			if(rotationAngleZ >0)
				rotationAngleZ-=20;
				
			transform.rotation = Quaternion.Euler(0,0,rotationAngleZ);
			
			if(scaleImage>0)
				scaleImage-= 0.05f;

			else
			{
				// Resetting to white here means the next opening starts from full colour.
				engineScript.isPauseGame =false;
				disactivatePauseScreen =false;
				blueColor=255;
				greenColor =255;
				redColor =255;
				imgPause.color = new Color(redColor/255f,greenColor/255f,blueColor/255f,1);
			}
			
			transform.localScale = new Vector3(scaleImage,scaleImage,scaleImage);
		}
	}

	public void setDisactivatePauseScreen()
	{
		disactivatePauseScreen =true;
		activatePauseScreen =false;
	}
}
