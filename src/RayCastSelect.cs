/*
 * Turns a mouse press or tap into a selection of a die or a dice shaker. It casts a ray under the
 * pointer and calls the hit object's handler. One flag gates all input and another gates only
 * dice.
 */
using UnityEngine;

public class RayCastSelect : MonoBehaviour {

	GameManager mGameManager;
	RaycastHit mhit;
	
	public bool mbTouchEnabled;
	public bool mbDiceTouchEnabled;
	
	void Start () 
	{
		mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			if(mbTouchEnabled)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				
				// Casts from the pointer ray's origin straight down for up to 10 units, not along
				// the ray's own direction.
				if(Physics.Raycast(ray.origin,Vector3.down,out mhit,10.0f) == true)
				{
					// Matches objects by their clone names, so they must keep the names they got
					// when instantiated.
					if(mhit.collider.name == "dieTemp(Clone)")		//ray hits die
					{
						if(mbDiceTouchEnabled)
							mhit.transform.GetComponent<DiceObject>().ObjectSelected();
					}
					else if(mhit.collider.name == "dieBet(Clone)")		//ray hits die
					{
						if(mbDiceTouchEnabled)
							mhit.transform.GetComponent<DiceObjectBet>().ObjectSelected();
					}
					else if(mhit.collider.name == "DiceManager(Clone)")		//ray hits shaker
					{
						// Shakers ignore the dice flag and respond whenever general input is on.
						mhit.transform.GetComponent<DiceManager>().ShakerSelected();
					}
					else if(mhit.collider.name == "BetDiceManager(Clone)")		//ray hits shaker
					{
						mhit.transform.GetComponent<BetDiceManager>().ShakerSelected();
					}
				}
			}
		}
		
	}
	
	public void EnableInput()
	{
		mbTouchEnabled = true;	
		mbDiceTouchEnabled = true;	
	}
	
	/// <summary>
	/// Leaves the dice flag as it is; EnableInput restores both flags.
	/// </summary>
	public void DisableInput()
	{
		mbTouchEnabled = false;	
	}
	
	public void DisableDiceInput()
	{
		mbDiceTouchEnabled = false;
	}
	
}
