/*
 * Turns a left-mouse swipe into a ball shot, steers the camera, and prepares each new ball with
 * its wind and target setup. Update records where the press starts and ends; a long enough, mostly
 * upward swipe calls Shoot, which aims and launches the current ball, then schedules
 * createAnotherBall. _canshoot ties these together: Shoot clears it and createAnotherBall sets it
 * again, and while it is false the camera chases the ball instead of returning to its rest
 * position.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public class GameManager : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake so other scripts can reach this object statically; a later instance replaces
	/// the earlier one.
	/// </summary>
	public static GameManager instance;		
	public GameObject ballInitial;
	public GameObject ball;
	public GameObject lineInitial;
	public GameObject lineTmp;
	public GUIStyle style;
	private float hWindValue;
	
	//Public Variables
	[HideInInspector]
	public Vector3 mouseStart = Vector3.zero;
	[HideInInspector]
	public Vector3 mouseEnd = Vector3.zero;	
	public bool _canshoot =true;
	public bool _allowrotation = true;
	
	//Private Variables
	private float hSliderValue=29;
	/// <summary>
	/// Rest position of the camera, captured in Start; Shoot requires the camera to be exactly
	/// here, so no shot is taken until the camera has fully returned.
	/// </summary>
	private Vector3 CamPos;
	public bool _enableWind;
	
	private float angleGUI;
	private string directionGUI;
	private float lengthGUI;
	
	void Awake (){
		instance = this;
	}
		
	void Start () {
		_allowrotation=true;
		// Objects on layer 8 no longer collide with each other.
		Physics.IgnoreLayerCollision(8,8);
		StartCoroutine(CreateNewBall1());
		_canshoot=true;
		CamPos=GameObject.FindGameObjectWithTag("MainCamera").transform.position;
	}
	
	private void Shoot(){
	 if(_canshoot && MyGameManager.instance._gamplay && ball !=null && GameObject.FindGameObjectWithTag("MainCamera").transform.position==CamPos){
		 _canshoot=false;
		 LevelManager.instance.TotalShots++;
		 // Pitch comes from the swipe length and yaw from its angle minus 90, so a straight-up
		 // swipe (angle 90) gives zero yaw.
		 ball.transform.rotation=Quaternion.Euler(new Vector3(-GetLength(),-(GetAngle()-90),0));
		 ball.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*hSliderValue,ForceMode.Impulse);
		 ball.GetComponent<ConstantForce>().enabled=true;
		 ball.transform.Find("Ball").GetComponent<Rotator>().enabled=true;
		 ball.GetComponent<BallController>()._shooted=true;
		 // The next ball appears two seconds after the shot.
		 StartCoroutine(CreateNewBall());	
		}
	}
	IEnumerator CreateNewBall1(){
		yield return new WaitForSeconds(.1f);
		createAnotherBall();
	}
	
	IEnumerator CreateNewBall(){
		yield return new WaitForSeconds(2.0f);
		createAnotherBall();
	}
	
	void Update () {
		hSliderValue=MyGameManager.instance.ForceSlider.value;
		// Shows the slider value offset by 25, so the starting value 29 would read 4.
		MyGameManager.instance.ForceText.text=(MyGameManager.instance.ForceSlider.value-25).ToString();
		if(MyGameManager.instance._gamplay){ 
				if(Input.GetMouseButtonDown(0) ){
					mouseStart = Input.mousePosition;
				}
				 if(Input.GetMouseButtonUp(0)){
					
						mouseEnd = Input.mousePosition;
					Vector3 differenceVector=mouseEnd - mouseStart;
					// Dividing x by 1.5 weakens sideways movement; for a 30 px right, 60 px up
					// swipe, atan2(60, 20) is about 71.6 degrees.
					float angle = Mathf.Atan2(differenceVector.y, differenceVector.x / 1.5f) * Mathf.Rad2Deg;
						// Only swipes longer than 20 pixels and angled between 50 and 150 degrees,
						// that is mostly upward, count as shots.
						if (Vector3.Distance(mouseStart, mouseEnd) > 20 &&  angle > 50 && angle < 150) {
							Shoot ();
						}
			   
			}	
				// While a shot is in flight the camera moves toward a point 10 units above the
				// ball; otherwise it returns to CamPos three times faster.
				if(!_canshoot){
						GameObject.FindGameObjectWithTag("MainCamera").transform.position=Vector3.MoveTowards(GameObject.FindGameObjectWithTag("MainCamera").transform.position,new Vector3(ball.transform.position.x,ball.transform.position.y+10,ball.transform.position.z),10.0f*Time.deltaTime);									
				}else{
						GameObject.FindGameObjectWithTag("MainCamera").transform.position=Vector3.MoveTowards(GameObject.FindGameObjectWithTag("MainCamera").transform.position,CamPos,30.0f*Time.deltaTime);			
				}
		}		
	}
	
	void createAnotherBall(){
		
		if(PlayerPrefs.GetString("Mode")=="Tut"){
			// Integer Random.Range excludes the maximum, so tutorial wind is -3 to 2 and other
			// modes get -10 to 9.
			hWindValue=Random.Range(-3,3);
		}
		else{
			// Wind turns on after more than five goals, or in Challenge mode from CPLevelID 5
			// onward.
			if(LevelManager.instance.TotalGoals>5){
				GameObject.Find("tglWind").GetComponent<UnityEngine.UI.Toggle>().isOn=true;
			}
			else{
				GameObject.Find("tglWind").GetComponent<UnityEngine.UI.Toggle>().isOn=false;
			}
			
			if(PlayerPrefs.GetString("Mode")=="Challenge" && PlayerPrefs.GetInt("CPLevelID")>=5)
			{
				GameObject.Find("tglWind").GetComponent<UnityEngine.UI.Toggle>().isOn=true;
			}
			hWindValue=Random.Range(-10,10);
		}
		
		if(GameObject.Find("tglWind").GetComponent<UnityEngine.UI.Toggle>().isOn)
		{
			if(hWindValue>0){
				MyGameManager.instance.WindImageLeft.SetActive(false);
				MyGameManager.instance.WindImageRight.SetActive(true);
			}
			else
			if(hWindValue<0){
				MyGameManager.instance.WindImageLeft.SetActive(true);
				MyGameManager.instance.WindImageRight.SetActive(false);
			}
			else
			if(hWindValue==0){
				MyGameManager.instance.WindImageLeft.SetActive(false);
				MyGameManager.instance.WindImageRight.SetActive(false);
			}
		}else{
				hWindValue=0;
				MyGameManager.instance.WindImageLeft.SetActive(false);
				MyGameManager.instance.WindImageRight.SetActive(false);
				
			}
		// Trimming the minus sign shows only the strength; the images show the direction.
		MyGameManager.instance.WindText.text=hWindValue.ToString().Trim('-');
		ball=Instantiate(ballInitial,ballInitial.transform.position,Quaternion.identity);
		ball.transform.localScale=new Vector3(2.433378f,2.433379f,2.433379f);
		ball.transform.parent=GameObject.Find("BallStand").transform;
		ball.SetActive(true);
		// The wind acts along x, but this force component is only enabled by Shoot.
		ball.GetComponent<ConstantForce>().force=new Vector3(hWindValue,0f,0f);
		if(LevelManager.instance.TotalGoals>5){
				int tempRotation=Random.Range(-10,10);
				MyGameManager.instance.Stadium.transform.rotation=new Quaternion(-90,tempRotation,tempRotation,90);
				// After five goals the stadium also moves to a random depth between -20.56 and
				// -13.
				MyGameManager.instance.Stadium.transform.position=new Vector3(0f,0.15f,Random.Range(-13.0f,-20.56f));
			}
		GameObject[] redTargetGameObject=GameObject.FindGameObjectsWithTag("Target Red");
		GameObject[] yellowTargetGameObject=GameObject.FindGameObjectsWithTag("Target Yellow");
		GameObject greenTargetGameObject=GameObject.FindGameObjectWithTag("Target Green");
		
		foreach(GameObject go in redTargetGameObject){
			go.GetComponent<Animator>().enabled=false;
		}
		foreach(GameObject go in yellowTargetGameObject){
			go.GetComponent<Animator>().enabled=false;
		}
		// Assumes exactly one object carries the green tag, since only one is looked up.
		greenTargetGameObject.GetComponent<Animator>().enabled=false;
		
		MyGameManager.instance.DistanceText.text=string.Empty+Random.Range(7,15);
		
		_canshoot=true;
		
	}
	
	
	
	 float GetAngle()
    {
        Vector3 differenceVector=mouseEnd - mouseStart;
		return Mathf.Atan2(differenceVector.y, differenceVector.x / 1.5f) * Mathf.Rad2Deg;
	}
    
    float GetLength()
    {
        Vector3 differenceVector=mouseEnd - mouseStart;
		// Capping y at 350 limits the pitch; a swipe of (0, 500) gives length 350 / 10 = 35.
		if(differenceVector.y > 350){
			differenceVector.y = 350;
		}
					
		return differenceVector.magnitude/10;
	}
    
    string GetDirection()
    {
        bool up = false;
		bool down = false;
		bool left = false;
		bool right = false;
		
		// The flags can overlap; an angle of 60 sets up and left and returns "UP RIGHT ".
		float angle = GetAngle();
		
		if (angle >= 45 && angle <= 135)
			up = true;
			
		if ((angle >= 0 && angle <= 80) || (angle >= -80 && angle <= 0))
			left = true;
			
		if ((angle >= 100 && angle <= 180) || (angle >= -180 && angle <= -100))
			right = true;
			
		if (angle >= -180 && angle <= 0)
			down = true;
			
		string direction = string.Empty;
		if (up)
			direction += "UP ";
		if (down)
			direction += "DOWN ";
		if (left)
			direction += "RIGHT ";
		if (right)
			direction += "LEFT ";
		
		return direction;
    }
    
    void updateGUI()
    {
        if(MyGameManager.instance._gamplay){
        angleGUI = GetAngle();
        directionGUI = GetDirection();
        lengthGUI = GetLength();
        }
    }
}
