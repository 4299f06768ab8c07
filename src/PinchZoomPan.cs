/*
 * Pans this object and pinch-scales ZoomImage from touch input. It works only between MouseDown
 * and MouseUp, and only while PlayerManagment.isZoomEnable is true. Update branches on touch
 * count: one finger pans by its frame delta after its id is recorded at Began, and two fingers
 * change currentScal by the change in distance between them. The scale limits are multiplied by
 * ResoluationWiseSet.Instance.scal, so that component must exist in the scene.
 */
using UnityEngine;

public class PinchZoomPan : MonoBehaviour
{
    public static PinchZoomPan Instance;
    private bool IsMoveScal;

    public RectTransform ZoomImage;
    private float minScal = 0.5f;
    private float maxScal = 1.5f;
    private float currentScal = 1f;
    private float OffsetX;
    private float OffsetY;

    private int panFingerId;

    private Touch touch;

    public Canvas canvas;
    private float perspectiveZoomSpeed = 0.001f;

    private void Awake()
    {
        Instance = this;
    }

    void PanCamera()
    {
        var t_delta = Input.GetTouch(0).deltaPosition;
        // Translate moves along this object's local axes by the raw pixel delta of the first
        // touch.
        transform.Translate(t_delta.x, t_delta.y, 0);
    }

    public void MouseDown()
    {
        if (!PlayerManagment.isZoomEnable)
        {
            return;
        }
        IsMoveScal = true;
       
    }

    public void MouseUp()
    {
        IsMoveScal = false;
    }

    void Update()
    {
        if (IsMoveScal)
        {
            if (!PlayerManagment.isZoomEnable)
            {
                return;
            }
            switch (Input.touchCount)
            {
                case 1:
                    touch = Input.GetTouch(0);

                    if (touch.phase == TouchPhase.Began)
                    {
                        // Only the finger recorded at Began pans. A finger left over from a pinch
                        // does not pan until a new touch begins.
                        panFingerId = touch.fingerId;
                    }
                    else if (touch.fingerId == panFingerId && touch.phase == TouchPhase.Moved)
                    {
                        PanCamera();
                    }

                    break;
            case 2:

                    PinchZoomInOut();
                    break;

             default:
                    break;
            }


        }
    }

    private void PinchZoomInOut()
    {

        if (Input.touchCount == 2)
        {


            // Store both touches.
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Find the difference in the distances between each frame.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;


            // Example: the fingers move from 200 px to 300 px apart, so deltaMagnitudeDiff is -100
            // and the scale rises by 0.1.
            currentScal = currentScal + (-deltaMagnitudeDiff) * perspectiveZoomSpeed;

            // With scal 0.5 the limits become 0.25 and 0.75.
            currentScal = Mathf.Clamp(currentScal, minScal * ResoluationWiseSet.Instance.scal, maxScal * ResoluationWiseSet.Instance.scal);

            // Converting this Vector2 to localScale sets z to 0.
            ZoomImage.localScale = new Vector2(currentScal, currentScal);

        }
    }

}
