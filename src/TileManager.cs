/*
 * Builds a triangular block of pellet objects on a grid that splits the screen into _iColumns by
 * _iRows tiles. Start finds the GameManager, derives the tile size from the screen and then places
 * the pellets. GetPosWRTIndex and GetIndexWRTPos convert between tile indices and pixel positions
 * measured from the screen centre.
 */
using UnityEngine;
using System;

public class TileManager : MonoBehaviour 
{
    private GameManager mGameManager;

    public GameObject _pPellete;

    public float _fWidthRatio = 0;
    public float _fHeightRatio = 0;

    public int _iColumns = 15;
    public int _iRows = 10;
    public float _fTileWidth;
    public float _fTileHeight;
    public float _iIndexOffsetX = 0;
    public float _iIndexOffsetY = 0;
    
	// Use this for initialization
	void Start () 
    {
        mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        _fWidthRatio = Screen.width / 1024.0f;
        _fHeightRatio = Screen.height / 768.0f;

        // For example, a 1500x1000 screen with 15 by 10 tiles gives 100x100-pixel tiles.
        _fTileWidth = Screen.width / (float)_iColumns;
        _fTileHeight = Screen.height / (float)_iRows;
        CreatePelletes();
	}

    public void onStart()
    {
     
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    public Vector2 GetIndexWRTPos(Vector3 Pos)
    {
        // Adds half the grid size to move the origin to the corner, truncates, then divides. The
        // result can be fractional: x = 0 with 100-pixel tiles and 15 columns gives 750 / 100 =
        // 7.5.
        return new Vector2((int)(Pos.x + _fTileWidth * _iColumns / 2) / _fTileWidth, (int)(Pos.y + _fTileHeight * _iRows / 2) / _fTileHeight);
    }

    public Vector3 GetPosWRTIndex(Vector2 Index)
    {
        // Returns the tile centre relative to the screen centre, with the y index mapped onto z.
        // For example, index x 0 with 100-pixel tiles on a 1500-pixel screen gives 50 - 750 =
        // -700.
        return new Vector3((_fTileWidth / 2) + (Index.x + _iIndexOffsetX) * _fTileWidth - Screen.width / 2f, 0, (_fTileHeight / 2) + ((Index.y + _iIndexOffsetY) * _fTileHeight) - Screen.height / 2f);
    }

    void CreatePelletes()
    {
        int HalfRows = 6;
        int HalfColumns = 6;

        // Row i gets 6 - i pellets, so 6+5+4+3+2+1 = 21 in total, regardless of _iRows and
        // _iColumns. Pixel positions are divided by 100 to get world units.
        for (int i = 0 ; i < HalfRows; i++ )
        {
            for (int n = 0; n < (HalfColumns - i); n++)
            {

                GameObject Pellet = (GameObject)Instantiate(_pPellete);
                Vector3 Pos = GetPosWRTIndex(new Vector2(i, n));
                Pellet.transform.position = new Vector3(Pos.x / 100, 0.1f, Pos.z / 100);
                Pellet.transform.localScale = new Vector3(Pellet.transform.localScale.x * _fHeightRatio, Pellet.transform.localScale.y * _fHeightRatio, 0.0f);
            }
        }
    }
}
