/*
 * Keeps the camera following the hobo transform every frame: x tracks the hobo only while its x
 * lies inside the fromX..toX window, and y tracks a clamped, shifted hobo height. The camera then
 * eases toward that target. A shared static instance is set in Awake or created on first access.
 * ConMove and ConMove2 move the x window once they have been called enough times.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

    private static CameraFollow _cam;
    public static CameraFollow instance
    {
        get
        {
            if (_cam == null)
            {
                GameObject go = new GameObject("camera");
                _cam = go.AddComponent<CameraFollow>();
            }
            return _cam;
        }
    }

    public Transform hobo;
    private Transform myTranform;

    private float y, x;
    public float fromX, toX;

    void Awake()
    {
        if (_cam == null)
        {
            _cam = this;
        }
        myTranform = transform;
    }

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        Move();
	}

    void Move()
    {
        //  Control Position Y of Camera
        if (hobo.position.y >= -1.2f)
        {
            y = Mathf.Clamp(hobo.position.y, -1.2f, 0.5f);
            // Subtracting -1.2 adds 1.2, so y spans 0 to 1.7; for example, a hobo at y 0 gives
            // camera y 1.2.
            y -= -1.2f;
        }else
        {
            y = myTranform.position.y;
        }

        //  Check Position X of Camera
        if (!checkAbout(fromX, toX))
        {
            x = myTranform.position.x;
        }else
        {
            x = hobo.position.x;
        }

        //  Change position of Camera
        Vector3 target = new Vector3(x, y, -10);
        // The camera moves at most 3 units per second, so large jumps in the target are spread
        // over several frames.
        myTranform.position = Vector3.MoveTowards(myTranform.position, target, 3f * Time.deltaTime);
    }

    //  check to change position of camera.
    bool checkAbout(float from, float to)
    {
        if (hobo.position.x < from || hobo.position.x > to) return false;
        return true;
    }

    public void SetAgainPos(float f, float t)
    {
        this.fromX = f;
        this.toX = t;
    }

    int conMoveCalls, conMove2Calls;
    public void ConMove()
    {
        conMoveCalls++;
        if (conMoveCalls >= 2) SetAgainPos(23, 41);
    }

    public void ConMove2()
    {
        conMove2Calls++;
        if (conMove2Calls >= 3) SetAgainPos(39, 57);
    }
}
