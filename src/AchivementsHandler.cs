/*
 * Awards one-time dice-roll achievements and announces them. CheckForAchivements receives six
 * counts, one per die face, and walks a single if/else chain. The chain runs from face 1 to face 6
 * and, within each face, from the six-tier down to the four-tier. The first tier whose count is
 * high enough and whose stored status is still 0 wins. That tier is marked in DataHandler,
 * reported through ExternalInterfaceHandler and passed to ShowAchivement. ShowAchivement locks the
 * current play area's buttons and opens one info popup.
 */
using UnityEngine;

public class AchivementsHandler : MonoBehaviour
{
    /// <summary>
    /// Prefab instantiated by ShowAchivement to host the achievement popup; its first GUI items
    /// manager must carry an infoShop component.
    /// </summary>
    public GameObject _pSubScreenManager;
    /// <summary>
    /// The popup created by ShowAchivement, kept so a second one is not stacked on top. Unity's
    /// overloaded null check treats a destroyed object as null, so a new popup can be made once the
    /// old one is gone.
    /// </summary>
    private GameObject mInfoObj = null;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //showing achivements
    public void CheckForAchivements(int value1,int value2,int value3,int value4,int value5,int value6)
    {        
        // Because this is one else-if chain, each call awards at most one achievement. For
        // example, value1 = 6 with nothing earned unlocks only the six-tier for face 1. The five-
        // and four-tier entries stay at 0 until a later call reaches them after the six-tier is
        // already set. A tier with a count above its threshold is skipped when its status is
        // nonzero, and the next branch is tried.
        if( value1>5 && DataHandler.GetAchivementStatus("6x1's Rolled" )==0 )
        {
            // The status is stored as 1 before sending and showing, so a repeated call with the
            // same counts cannot award this tier again.
            DataHandler.SetAchivementStatus( "6x1's Rolled", 1 );
            // The second argument is the identifier sent for this tier; each branch pairs a stored
            // status key with its own identifier.
            ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Send_Achievement, "sixofones1", null );
            ShowAchivement( "6x1's Rolled" );
        }
        else if( value1>4 && DataHandler.GetAchivementStatus( "5x1's Rolled" )==0 )
        {
            DataHandler.SetAchivementStatus( "5x1's Rolled", 1 );
            ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Send_Achievement, "fiveofones1", null );
            ShowAchivement( "5x1's Rolled" );
        }
        else if( value1>3 && DataHandler.GetAchivementStatus( "4x1's Rolled" )==0 )
        {
            DataHandler.SetAchivementStatus( "4x1's Rolled", 1 );
            ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Send_Achievement, "fourofones1", null );
            ShowAchivement( "4x1's Rolled" );
        }
        //x2 
        else if( value2>5 && DataHandler.GetAchivementStatus( "6x2's Rolled" )==0 )
        {
            DataHandler.SetAchivementStatus( "6x2's Rolled", 1 );
            ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Send_Achievement, "sixoftwos1", null );
            ShowAchivement( "6x2's Rolled" );
        }
        else if( value2>4 && DataHandler.GetAchivementStatus( "5x2's Rolled" )==0 )
        {
            DataHandler.SetAchivementStatus( "5x2's Rolled", 1 );
            ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Send_Achievement, "fiveoftwos1", null );
            ShowAchivement( "5x2's Rolled" );
        }
        else if( value2>3 && DataHandler.GetAchivementStatus( "4x2's Rolled" )==0 )
        {
            DataHandler.SetAchivementStatus( "4x2's Rolled", 1 );
            ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Send_Achievement, "fouroftwos1", null );
            ShowAchivement( "4x2's Rolled" );
        }
        //x3.
        else if( value3>5 && DataHandler.GetAchivementStatus( "6x3's Rolled" )==0 )
        {
            DataHandler.SetAchivementStatus( "6x3's Rolled", 1 );
            ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Send_Achievement, "sixofthrees1", null );
            ShowAchivement( "6x3's Rolled " );
        }
        else if( value3>4 && DataHandler.GetAchivementStatus( "5x3's Rolled" )==0 )
        {
            DataHandler.SetAchivementStatus( "5x3's Rolled", 1 );
            ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Send_Achievement, "fiveofthrees1", null );
            ShowAchivement( "5x3's Rolled " );
        }
        else if( value3>3 && DataHandler.GetAchivementStatus( "4x3's Rolled" )==0 )
        {
            DataHandler.SetAchivementStatus( "4x3's Rolled", 1 );
            ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Send_Achievement, "fourofthrees1", null );
            ShowAchivement( "4x3's Rolled" );
        }
        //x4..
        else if( value4>5 && DataHandler.GetAchivementStatus( "6x4's Rolled" )==0 )
        {
            DataHandler.SetAchivementStatus( "6x4's Rolled", 1 );
            ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Send_Achievement, "sixoffours1", null );
            ShowAchivement( "6x4's Rolled" );
        }
        else if( value4>4 && DataHandler.GetAchivementStatus( "5x4's Rolled" )==0 )
        {
            DataHandler.SetAchivementStatus( "5x4's Rolled", 1 );
            ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Send_Achievement, "fiveoffours1", null );
            ShowAchivement( "5x4's Rolled" );
        }
        else if( value4>3 && DataHandler.GetAchivementStatus( "4x4's Rolled" )==0 )
        {
            DataHandler.SetAchivementStatus( "4x4's Rolled", 1 );
            ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Send_Achievement, "fouroffours1", null );
            ShowAchivement( "4x4's Rolled " );
        }
        //x5..
        else if( value5>5 && DataHandler.GetAchivementStatus( "6x5's Rolled" )==0 )
        {
            DataHandler.SetAchivementStatus( "6x5's Rolled", 1 );
            ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Send_Achievement, "sixoffives1", null );
            ShowAchivement( "6x5's Rolled " );
        }
        else if( value5>4 && DataHandler.GetAchivementStatus( "5x5's Rolled" )==0 )
        {
            DataHandler.SetAchivementStatus( "5x5's Rolled", 1 );
            ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Send_Achievement, "fiveoffives1", null );
            ShowAchivement( "5x5's Rolled " );
        }
        else if( value5>3 && DataHandler.GetAchivementStatus( "4x5's Rolled" )==0 )
        {
            DataHandler.SetAchivementStatus( "4x5's Rolled", 1 );
            ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Send_Achievement, "fouroffives1", null );
            ShowAchivement( "4x5's Rolled " );
        }
        //x6
        else if( value6>5 && DataHandler.GetAchivementStatus( "6x6's Rolled" )==0 )
        {
            DataHandler.SetAchivementStatus( "6x6's Rolled", 1 );
            ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Send_Achievement, "sixofsixs1", null );
            ShowAchivement( "6x6's Rolled" );
        }
        else if( value6>4 && DataHandler.GetAchivementStatus( "5x6's Rolled" )==0 )
        {
            DataHandler.SetAchivementStatus( "5x6's Rolled", 1 );
            ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Send_Achievement, "fiveofsixs1", null );
            ShowAchivement( "5x6's Rolled " );
        }
        else if( value6>3 && DataHandler.GetAchivementStatus( "4x6's Rolled" )==0 )
        {
            DataHandler.SetAchivementStatus( "4x6's Rolled", 1 );
            ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Send_Achievement, "fourofsixs1", null );
            ShowAchivement( "4x6's Rolled " );
        }
    }

    //showing achivemnts log..
    private void ShowAchivement( string Achivement )
    {
        // The mode string chooses which play area is active. Anything other than "Bet" falls
        // through to the standard play area.
        if( DataHandler.GetMode() == "Bet" )
        {
            // The play area is found by its instantiated clone name, so that object must exist in
            // the scene or this line throws.
            GameObject.Find( "PlayAreaBet(Clone)" ).GetComponent<BetPlayAreaManager>().DisableBtns();
        }
        else
        {
            GameObject.Find( "PlayArea(Clone)" ).GetComponent<PlayAreaManager>().DisableBtns();
        }
        // The buttons are disabled before this check, so they are locked even when an existing
        // popup stops a new one from opening.
        if( mInfoObj == null )
        {
            mInfoObj = (GameObject)Instantiate( _pSubScreenManager );
            // The achievement text is handed to the popup's infoShop.
            mInfoObj.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<infoShop>().SetStateAchivements( Achivement );
        }       
    }
}
