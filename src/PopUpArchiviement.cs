/*
 * Animates a trophy popup. showTrophie and showTrophieWarning set the text, choose sprites[0] or
 * sprites[1] and restart the timer. Update then grows the panel by 0.1 per frame, hides it after
 * more than 5 seconds, and shrinks it back to zero.
 */
using UnityEngine;
using UnityEngine.UI;


public class PopUpArchiviement : MonoBehaviour {

	private float _scale=0;
	private float _scale_x=1f;
	public bool isToShow = false;
	private float _timeToShow=0;
	private Text txtDescription;
	private GameObject imgTrophie;
	public Sprite[] sprites;
	private bool pingPongTrophie=false;

	// Use this for initialization
	void Start () {
		transform.localScale = new Vector3 (0, 0, 0);
		txtDescription = GameObject.Find ("txtTrophieDescription").GetComponent<Text> ();
		imgTrophie = GameObject.Find("imgTrop");
	}

	public void hideTrophie()
	{
			isToShow = false;
	}

	public void showTrophie(string messageDescr)
	{
		isToShow = true;
		_timeToShow=0;
		txtDescription.text = messageDescr;
		imgTrophie.GetComponent<Image>().sprite=sprites[0];
	}

	public void showTrophieWarning(string messageDescr)
	{
		isToShow = true;
		_timeToShow=0;
		txtDescription.text = messageDescr;
		imgTrophie.GetComponent<Image>().sprite=sprites[1];
	}




	
	// Update is called once per frame
	void Update () {
		if (isToShow) {
						if(_scale<1)
			   				 _scale+=0.1f;

						// The timer runs only while the panel is shown, and hideTrophie hands
						// control to the shrinking branch.
						if(_timeToShow>5)
						{
							hideTrophie();
						}
						else
						{
							_timeToShow+=Time.deltaTime;
						}
						
				} 
				else if(_scale>0)
				{
					_scale-=0.1f;

					_timeToShow=0;
				}
				else
				{
					_scale=0;
				}

		transform.localScale =new Vector3(_scale,_scale,_scale);

		// The trophy image squashes horizontally from 1 to 0 and back in 0.1 steps every frame,
		// even while the panel is hidden.
		if(!pingPongTrophie)
		{
			_scale_x-=0.1f;
			if(_scale_x<=0)
			{
				pingPongTrophie=true;
			}
		}
		else
		{
			_scale_x+=0.1f;
			if(_scale_x >=1)
			{
				
				pingPongTrophie=false;
			}
		}

		imgTrophie.transform.localScale =new Vector3(_scale_x,1,1);
	
	}
}
