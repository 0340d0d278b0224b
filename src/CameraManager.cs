using UnityEngine;

public class CameraManager : MonoBehaviour {



    // Use this for initialization
    void Start() {

        Application.targetFrameRate = 60;

        // An orthographic size of height/200 gives 100 pixels per world unit. For example, 768
        // pixels high gives 3.84.
        Camera.main.orthographicSize = ((float)Screen.height / 200);

    }

    // Update is called once per frame
    void Update() {

    }
}
