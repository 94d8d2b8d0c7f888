using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float walkSpeed = 4f;
    public float turnSpeed = 1f;
    public float jumpSpeed = 80f;
    public Camera regularMainCamera; //Main camera does not work with Camera.hide, so we store a reference to it.
    private Vector3 moveDirection = Vector3.zero;

    public bool grounded = false;
    public Vector3 rotation = Vector3.zero;

    public bool enableRift = true;
    public bool isFrozen = true;

    private Animator animator;

    private Camera[] childCameras;

    //Fade variables
    public float curFade = 0.0f;
    public Color fadeColor = Color.white;
    public float fadeDuration = 5.0F;
    public Texture2D t;

    //Initialization things
    void Start()
    {
        Screen.showCursor = false;
        // The stored string comes from bool.ToString below, so it is "True" or "False"; on a first
        // run the default gives the regular camera.
        enableRift = bool.Parse(PlayerPrefs.GetString("riftEnabled", "false"));

        // Takes the second Animator found, including this object's own, so at least two must exist
        // here and in the children.
        animator = GetComponentsInChildren<Animator>()[1];

        childCameras = GetComponentsInChildren<Camera>();

        rotation = transform.rotation.eulerAngles;
    }

    //This runs on each frame
    void Update()
    {
        //Toggle Cameras
        if (Input.GetKeyDown(KeyCode.F10))
        {
            //Swap enableRift to the opposite
            enableRift = !enableRift;
            PlayerPrefs.SetString("riftEnabled", enableRift.ToString());
        }

        // Until unfreezeRift runs, movement, look and jump are ignored, but the camera toggle
        // below still works.
        if (!isFrozen)
        {
            //Movement and looking around
            moveDirection = Vector3.zero;
            moveDirection.x = Input.GetAxis("Horizontal") * walkSpeed;
            moveDirection.z = Input.GetAxis("Vertical") * walkSpeed;

            rotation.y += Input.GetAxis("Mouse X");
            rotation.x -= Input.GetAxis("Mouse Y");
            // Pitch is clamped to straight up or down, while yaw keeps accumulating.
            rotation.x = Mathf.Clamp(rotation.x, -90, 90);

            // The body only yaws and the camera gets the pitch; turnSpeed scales the accumulated
            // angle, not each frame's mouse delta.
            rigidbody.MoveRotation(Quaternion.Euler(0, rotation.y * turnSpeed, 0));
            regularMainCamera.transform.rotation = Quaternion.Euler(rotation.x * turnSpeed, rotation.y * turnSpeed, 0);

            // moveDirection is local and in units per second; with walkSpeed 4 at full input and
            // 60 fps, that is about 0.067 units per frame.
            rigidbody.MovePosition(rigidbody.position + transform.TransformDirection(moveDirection) * Time.deltaTime);

            //Jump handling
            grounded = false;

            Bounds bounds = collider.bounds;
            // A sphere of radius 0.25 sweeps from the collider centre to 0.01 below its bottom; a cast
            // skips what the sphere overlaps at its start, so the player's own collider never counts.
            RaycastHit hit;
            if (Physics.SphereCast(bounds.center, 0.25f, Vector3.down, out hit, bounds.center.y - bounds.min.y + 0.01f))
            {
                grounded = true;
            }

            if (Input.GetButtonDown("Jump"))
            {
                if (grounded)
                {
                    rigidbody.AddForce(Vector3.up * jumpSpeed);
                }
            }

            //Sound handling
            if ((moveDirection.x != 0 || moveDirection.z != 0) && grounded)
            {
                animator.Play("headBob");
            }
            else
            {
                // This avoids starting a new cross-fade each frame while one is still blending.
                if (!animator.IsInTransition(0))
                {
                    animator.CrossFade("Stopped", 0.5f);                    
                }
            }
        }


        //Toggle "visibility" of the player
        if (enableRift)
        {
            // Runs every frame so F10 takes effect at once: Rift mode enables every camera except
            // "Camera", regular mode only "Camera".
            foreach (Camera camera in childCameras)
            {
                if (camera.transform.name == "Camera")
                {
                    camera.enabled = false;
                }
                else
                {
                    camera.enabled = true;
                }
            }
        }
        else
        {
            foreach (Camera camera in childCameras)
            {
                if (camera.transform.name == "Camera")
                {
                    camera.enabled = true;
                }
                else
                {
                    camera.enabled = false;
                }
            }
        }
    }

    //Public function to unfreeze the Oculus Rift by the start/intro level.
    public void unfreezeRift()
    {
        OVRCamera[] cameras = GetComponentsInChildren<OVRCamera>();
        foreach (OVRCamera c in cameras)
        {
            c.freezeRotation = false;
        }

        isFrozen = false;
        // This removes only the Animator on this object, not one found on a child.
        Destroy(GetComponent<Animator>());

        // Look angles are re-read so control continues from the current facing.
        rotation = transform.rotation.eulerAngles;
    }

    //Fade in
    void OnGUI() {
        if (curFade < fadeDuration) {
            // Alpha falls from 1 to 0 over fadeDuration seconds; 2.5 s into 5 s gives 0.5.
            fadeColor.a = 1 - (curFade / fadeDuration);
            GUI.color = fadeColor;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), t);
            // OnGUI runs for several events a frame; time is added once, at the repaint.
            if (Event.current.type == EventType.Repaint)
            {
                curFade += Time.deltaTime;
            }
        }
    }
}
