/*
 * Builds the invisible collider walls and floor that keep the dice inside the play field, and
 * scales them to the screen. Start first finds the GameManager. It then derives width and height
 * ratios against a 1024×768 layout and picks a depth offset for the lower wall from the screen
 * width. Only then does it call CreateBorders, which reads both the ratios and the GameManager. It
 * also adds a score background while the games-played count is under the game manager's ad
 * threshold.
 */
using UnityEngine;

public class Create : MonoBehaviour
{    
    private GameManager mGameManager;
    public GameObject _pBorder, _pLight, _pBorderUp, _pBorderBase,_pScoreBg;
    public PhysicMaterial _BouncyPhyMat, _BouncyPhyMat2,_Base;

    /// <summary>
    /// Scale factors against 1024×768. For example, a 1536×1152 screen gives 1.5 for both.
    /// </summary>
    private float mfHeightRatio = 1, mfWidthRatio = 1;
    /// <summary>
    /// Extra depth pushed onto the lower wall. The value stays 0.5 for widths under 480, which none
    /// of the branches in Start cover.
    /// </summary>
    private float mOffset = 0.5f;

    void Start()
    {
        mGameManager = GameObject.Find( "GameManager" ).GetComponent<GameManager>();
        mfHeightRatio = Screen.height / 768.0f;
        mfWidthRatio = Screen.width / 1024.0f;
        // The order of the branches matters. Widths of 1536 or more must be caught before the >
        // 1024 branch, which would otherwise give them 1. A width of 1280 gets 1, exactly 1024
        // gets 0, 960–1023 gets 0.5 and 480–959 gets 0.
        if( Screen.width >= 1536 )
        {
            print( "From Create :" + Screen.width );
            mOffset = 0.1f;
        }
        else if( Screen.width > 1024 )
        {
            mOffset = 1;
        }
        else if( Screen.width == 1024 )
        {
            mOffset = 0;
        }
        else if( Screen.width < 1024 && Screen.width >= 960 )
        {
            mOffset = 0.5f;
        }
        else if( Screen.width < 960 && Screen.width >= 480 )
        {
            mOffset = 0.0f;
        }
        CreateBorders();
    }

    // Update is called once per frame
    void Update()
    {

    }

    //creation of boders..
    public void CreateBorders()
    {
        // The floor is sized straight from pixel counts divided by 100, so a 1024×768 screen gives
        // a 10.24 × 7.68 base.
        GameObject lBBase = (GameObject)Instantiate( _pBorderBase );
        lBBase.name = "BorderBase";
        lBBase.transform.localScale = new Vector3( Screen.width / 100f, Screen.height / 100f, 0.1f );
        lBBase.collider.material = _Base;

        #region  Left and Right border, UP border and Base..

        //Left wall
        GameObject lBorderLeft = (GameObject)Instantiate( _pBorder );
        // Each wall is a copy of the same border prefab. Only scale, position, rotation and
        // physics material differ between them, and the renderer is turned off so that only the
        // collider remains.
        lBorderLeft.name = "BorderLeft";
        lBorderLeft.transform.localScale = new Vector3( Screen.height / 75f, Screen.width / 200f, 0.1f );
        lBorderLeft.transform.position = new Vector3( 0.3f * mfWidthRatio, 2 * mfHeightRatio, 0.0f );
        // The left wall is rotated 45° around Y rather than being parallel to the right wall.
        lBorderLeft.transform.eulerAngles = new Vector3( 0, 45, 0 );
        lBorderLeft.collider.material = _BouncyPhyMat;
        lBorderLeft.renderer.enabled = false;

        //Right wall

        GameObject lBorderRight = (GameObject)Instantiate( _pBorder );
        lBorderRight.name = "BorderRight";
        lBorderRight.transform.localScale = new Vector3( Screen.height / 100f, Screen.width / 200f, 0.1f );
        lBorderRight.transform.position = new Vector3( Screen.width / 210f, 2 * mfHeightRatio, 0.0f );
        lBorderRight.transform.eulerAngles = new Vector3( 0, 90, 0 );
        lBorderRight.collider.material = _BouncyPhyMat;
        lBorderRight.renderer.enabled = false;

        //Up Wall

        GameObject lBorderUp = (GameObject)Instantiate( _pBorder );
        lBorderUp.name = "BorderUp";
        lBorderUp.transform.localScale = new Vector3( Screen.width / 100f, Screen.height / 200f, 0.1f );
        // The two upper walls sit at slightly different depths: height/280 here and height/270 for
        // BorderUp1. On a 768-high screen that is about 2.74 against 2.84. They also use different
        // physics materials.
        lBorderUp.transform.position = new Vector3( 0f, 2 * mfHeightRatio, (Screen.height / 280f) );
        lBorderUp.transform.eulerAngles = new Vector3( 0, 0, 0 );
        lBorderUp.collider.material = _BouncyPhyMat;
        lBorderUp.renderer.enabled = false;

        GameObject lBorderUp1 = (GameObject)Instantiate( _pBorderUp );
        lBorderUp1.name = "BorderUp1";
        lBorderUp1.transform.localScale = new Vector3( Screen.width / 100f, Screen.height / 200f, 0.1f );
        lBorderUp1.transform.position = new Vector3( 0, 2 * mfHeightRatio, (Screen.height / 270f) );
        lBorderUp1.transform.eulerAngles = new Vector3( 0, 0, 0 );
        lBorderUp1.collider.material = _BouncyPhyMat2;
        lBorderUp1.renderer.enabled = false;

        //Down wall

        GameObject lBorderDown = (GameObject)Instantiate( _pBorder );
        lBorderDown.name = "BorderDown";
        lBorderDown.transform.localScale = new Vector3( Screen.width / 330f, Screen.height / 200f, 0.1f );
        // The depth combines the fixed distance with the width-based offset and then scales it by
        // height. For example, 1024×768 gives an offset of 0 and a z of −1.7, while 1536×1152
        // gives an offset of 0.1 and a z of −(1.8 × 1.5) = −2.7.
        lBorderDown.transform.position = new Vector3( 3.7f*mfWidthRatio, 2*mfHeightRatio, -(1.7f+mOffset)*mfHeightRatio );
        lBorderDown.transform.eulerAngles = new Vector3( 0, 330, 0 );
        lBorderDown.collider.material = _BouncyPhyMat2;
        lBorderDown.renderer.enabled = false;
        #endregion

        // This uses the same games-played threshold that PlayAreaManager uses to decide between
        // hiding and showing the banner ad.
        if( DataHandler.GetNoofTimesGamePlayed() < mGameManager._CountForAdsToComeonGamePlay )
        {
            GameObject lScorBgObj = (GameObject)Instantiate( _pScoreBg );
            lScorBgObj.name = "ScoreBG";
            lScorBgObj.transform.localScale = new Vector3( 2.2f*mfWidthRatio, 5.5f*mfHeightRatio, 0.1f );
            lScorBgObj.transform.position = new Vector3( 4.0f*mfWidthRatio, 0.15f, 1*mfHeightRatio );
            lScorBgObj.transform.eulerAngles = new Vector3( 270, 0, 180 );
        }
    }
}
