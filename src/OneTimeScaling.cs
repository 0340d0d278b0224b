/*
 * On Start, shrinks the object's x and y scale by the factors in _StartScaleValue and keeps z.
 * Each frame it then lerps back toward the authored scale while x has not grown past the original.
 */
using UnityEngine;

public class OneTimeScaling : MonoBehaviour
{
    private Vector3 mvOriginalScale;
    public Vector3 _StartScaleValue = Vector3.zero;
    private bool mbStartGrowing;
    public float _GrowRate = 10;
	void Start () 
    {
        mvOriginalScale = transform.localScale;
        // With the default zero factors, the object starts with zero width and height.
        transform.localScale = new Vector3(mvOriginalScale.x * _StartScaleValue.x, mvOriginalScale.y * _StartScaleValue.y, mvOriginalScale.z);
        mbStartGrowing = true;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (mbStartGrowing && transform.localScale.x <= mvOriginalScale.x)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, mvOriginalScale, _GrowRate * Time.deltaTime);
        }
        else
        {
            transform.localScale = mvOriginalScale;
            mbStartGrowing = false;
        }
    }
}
