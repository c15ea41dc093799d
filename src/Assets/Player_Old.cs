using UnityEngine;

public class Player : MonoBehaviour
{
    /// <summary>
    /// Movement speeds in units per second of real time; holding either Shift key swaps in the
    /// faster value.
    /// </summary>
    private float speed = 4f;
    private float shiftSpeed = 16f;
    public bool showInstructions = true;
    private Vector3 startMousePosition;
    private Vector3 startEulerAngles;
    private float realTime;
    private GameObject fallbackObjects;
    private GameObject direction;

    private void Start()
    {
        // Update uses the object found as Direction every frame, so an object with that name must
        // exist.
        fallbackObjects = GameObject.Find("FallbackObjects");
        direction = GameObject.Find("Direction");
    }

    private void OnEnable()
    {
        // Restarting the clock on enable keeps the first frame after re-enabling from applying the
        // whole time spent disabled as one movement step.
        realTime = Time.realtimeSinceStartup;
    }

    private void Update()
    {
        float zAxis = 0;
        float yAxis = 0;
        float xAxis = 0;

        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
        {
            zAxis += 1;
        }
        if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
        {
            zAxis -= 1;
        }
        if (Input.GetKey(KeyCode.E))
        {
            yAxis += 1;
        }
        if (Input.GetKey(KeyCode.Q))
        {
            yAxis -= 1;
        }
        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            xAxis += 1;
        }
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {
            xAxis -= 1;
        }
        float currentSpeed = speed;
        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
        {
            currentSpeed = shiftSpeed;
        }

        float closestDist = 0;

        // Real time is used rather than Time.deltaTime, so movement ignores Time.timeScale.
        float realNewTime = Time.realtimeSinceStartup;
        float realDeltaTime = realNewTime - realTime;
        realTime = realNewTime;

        // Axes are not normalised, so W plus D at speed 4 moves about 5.66 units per second.
        Vector3 moveVelocity = new Vector3(xAxis, yAxis, zAxis) * currentSpeed * realDeltaTime;

        transform.position += transform.TransformDirection(moveVelocity);

        // The ray starts 1.6 units above the feet and reaches 8.4 below them, so ground in that
        // band becomes the new standing point.
        RaycastHit[] ray = Physics.RaycastAll(
        new Vector3(transform.position.x, transform.position.y + 1.6f, transform.position.z), Vector3.down, 10);

        Vector3 hit = transform.position;

        for (int i = 0; i < ray.Length; i++)
        {
            // A distance of zero means no hit is kept yet; with no hits at all the position stays
            // unchanged.
            if (ray[i].distance < closestDist || closestDist == 0)
            {
                closestDist = ray[i].distance;
                hit = ray[i].point;
            }
        }

        direction.transform.position = hit + new Vector3(0.25f, 0, 0);
        transform.position = hit;

        Vector3 mousePosition = Input.mousePosition;
        if (Input.GetMouseButtonDown(1))
        {
            startMousePosition = mousePosition;
            startEulerAngles = transform.localEulerAngles;
        }
        if (Input.GetMouseButton(1))
        {
            Vector3 difference = mousePosition - startMousePosition;
            // A drag across the full screen width turns 360 degrees; dragging upward lowers the x
            // angle.
            Vector3 newEulerAngles = startEulerAngles +
            new Vector3(-difference.y * 360f / Screen.height, difference.x * 360f / Screen.width, 0f);
            transform.localEulerAngles = newEulerAngles;
        }
    }
}
