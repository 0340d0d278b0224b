/*
 * Draws a horizontal slider in immediate-mode GUI over a filled bar that tracks its value, once
 * ShowGUI has been called. Every GUI pass it passes the slider value and this object's name to
 * BetGame.UpdateText. Rects are laid out for a 1024x768 screen and scaled to the real screen in
 * ResizeGUI. Two object names get special handling: BGBetScore shifts the thumb image, and
 * BGBetChips pins the value while saved chips are low.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class GUIProgressBar : MonoBehaviour
{
    public BetGame mBetGame;

    public Texture2D backgroundTexture;
    public Texture2D foregroundTexture;
    public Texture2D frameTexture;
    public Texture2D btnTexture;

    public Rect backGroundRect;
    public Rect foreGroundRect;
    public Rect frameRect;
    public Rect thumbRect;

    public float minSoundVol;
    public float maxSoundVol = 10;
    public float hSbarValue;

    public GUIStyle frameGUIStyle;
    public GUIStyle thumbGUIStyle;

    private bool mbShowGUI;
   

    private float mfWidthRatio = 1.0f;
    private float mfHeightRatio = 1.0f;

    void Start()
    {
        // Scale factors from the 1024x768 layout. For example, a 2048x1536 screen gives 2.0 on
        // both axes.
        mfWidthRatio = Screen.width / 1024.0f;
        mfHeightRatio = Screen.height / 768.0f;
        
        frameGUIStyle.normal.background = frameTexture;
        frameGUIStyle.fixedWidth = 0;
        frameGUIStyle.fixedHeight = 0;
        
        thumbGUIStyle.normal.background = btnTexture;
        // Both thumb sides use the height ratio, so the thumb keeps its proportions when the
        // screen is wider or narrower than the layout.
        thumbGUIStyle.fixedWidth = thumbRect.width * mfHeightRatio;
        thumbGUIStyle.fixedHeight = thumbRect.height * mfHeightRatio;
        thumbGUIStyle.overflow.left = 0;
        thumbGUIStyle.overflow.top = 0;
    }

    void Update()
    {
   }
    void OnMouseDrag()
    {
    }

    void OnMouseUp()
    {
    }

    void OnGUI()
    {
        if (mbShowGUI)
        {
            //Fg Bar
			

            if (transform.name == "BGBetScore")
            {
                // top gets -13 and bottom +13, both scaled by the width ratio. This moves the
                // drawn thumb image down without changing its height.
                float offset = -13 * mfWidthRatio;
                thumbGUIStyle.overflow.top = (int)offset;
                thumbGUIStyle.overflow.bottom = ((int)offset) * -1;
                
            }

            // This check runs on every GUI pass. While chips are 1099 or fewer, the value is reset
            // to 9.9 before drawing, so a drag lasts only until the next pass.
            if (transform.name == "BGBetChips" && DataHandler.GetChipCount() <= 1099)
            {
                hSbarValue = 9.9f;
            }

            // The fill width is the value's share of the maximum. With max 10, a value of 9.9
            // draws 99% of foreGroundRect.width before screen scaling.
            GUI.DrawTexture(ResizeGUI(new Rect(foreGroundRect.x, foreGroundRect.y,
                                           foreGroundRect.width * (hSbarValue / maxSoundVol), foreGroundRect.height)),
                       foregroundTexture);


            // Slider
            hSbarValue = GUI.HorizontalSlider(ResizeGUI(frameRect),
                                                      this.hSbarValue,
                                                      this.minSoundVol, this.maxSoundVol,
                                                      frameGUIStyle, thumbGUIStyle);

            // Called on every pass, not only when the value changes, so BetGame receives the same
            // value repeatedly.
            mBetGame.UpdateText(hSbarValue, this.transform.name);
        }
    }

    Rect ResizeGUI( Rect _rect)
    {
        float FinalWidth = _rect.width * mfWidthRatio;
        float FinalHeight = _rect.height * mfHeightRatio;
        float FinalX = _rect.x * mfWidthRatio;
        float FinalY = _rect.y * mfHeightRatio;
        return new Rect(FinalX,FinalY,FinalWidth,FinalHeight);

    }
    public void ShowGUI()
    {
        mbShowGUI = true;
    }

    public void DisableGUI()
    {
        mbShowGUI = false;
    }
}
