/*
 * Flies a ship constantly to the right and steers it vertically by touch. Holding the left half of
 * the screen climbs, the right half dives, and releasing levels the ship out. Update moves the
 * ship, then ControlFly reads only the most recent touch to set the state for the next frame.
 */
using UnityEngine;

public class ShipControlForum : MonoBehaviour {
	
	//Variables Dot
    private Transform MyTransform;
	public float Speed = 8;
   	
    private Position ShipPosition=Position.Center;
	
	enum Position
	{
		Up,
		Down,
		Center
	};
	
	private float ValueY;
	
	//Variables Control táctil
	private Touch Touch1;
	private int tapCount;
	private int i;
	
    void Start () {
        MyTransform = transform;
    }
	
    void Update () {
		
		if(ShipPosition == Position.Center)
		{
			// Translate works in local space, so the ±15 degree tilt also angles the motion.
			// Untilted, Speed 8 with ValueY 10 moves the ship (8, 10) units per second.
			MyTransform.Translate(new Vector2(Speed,0) * Time.deltaTime);	
		}
		else
		{
			MyTransform.Translate(new Vector2(Speed,ValueY) * Time.deltaTime);
		}
        ControlFly();

    }
	
	private void ControlFly()
	{
		if(Input.touchCount>0)
		{
			Touch1 = Input.GetTouch(Input.touchCount-1);
	        // Release is checked first. A released touch never reaches the climb or dive cases
	        // because those need Began or Moved, and a touch exactly at mid-screen changes
	        // nothing.
	        if(Touch1.phase == TouchPhase.Ended || Touch1.phase == TouchPhase.Canceled)
	        {           
	            iTween.RotateTo(gameObject, iTween.Hash("z", 0, "time", 0.3f, "easetype", "easeinoutsine"));
				ShipPosition = Position.Center;
	        }
	        if(Touch1.position.x < Screen.width/2 )
	        {  
	            if(Touch1.phase == TouchPhase.Moved || Touch1.phase == TouchPhase.Began)
	            {
	                ShipPosition = Position.Up;
					iTween.RotateTo(gameObject, iTween.Hash("z", 15, "time", 0.3f, "easetype", "easeinoutsine"));
					ValueY = 10f;
	            }
	        }
	        else if(Touch1.position.x > Screen.width/2)
	        {
	            if(Touch1.phase == TouchPhase.Moved || Touch1.phase == TouchPhase.Began)
	            {
	                ShipPosition = Position.Down;
					iTween.RotateTo(gameObject, iTween.Hash("z", -15, "time", 0.3f, "easetype", "easeinoutsine"));
					ValueY = -10f;
	            }
        	}
		}
	}
}
