using UnityEngine;

/// <summary>
/// Flying controls of the player: moves the player rig from the joystick, switches between flying, landing and
/// carrying, hides the player for cut-scenes, and drains or refills stamina through UIManager every frame.
/// </summary>
public class FlyingPlayerController : MonoBehaviour
{
    public Animator playerAnimator;
    public bool isCarryingState;
    public GameObject inHandPlayer;
    public Joystick joy;
    public float flySpeed = 12f;
    public float walkSpeed = 4f;

    bool isFlying;
    bool isCameraShaking;
    UIManager uiManager;
    VehicleCamera shakeCamera;
    Vector3 cameraRestPosition;

    void Start()
    {
        uiManager = FindObjectOfType<UIManager>();
        Singleton<GameController>.Instance.flyPlayerControl = this;
    }

    void Update()
    {
        // The rig (the parent that PlayerController places at the start positions) moves in world x/z while the
        // joystick is shown and enabled.
        if (joy.enable && joy.gameObject.activeInHierarchy)
        {
            float speed = isFlying ? flySpeed : walkSpeed;
            transform.parent.position += new Vector3(joy.Horizontal, 0, joy.Vertical) * speed * Time.deltaTime;
        }
        uiManager.DecreaseStamina(isFlying);
    }

    void LateUpdate()
    {
        if (isCameraShaking)
        {
            shakeCamera.transform.localPosition = cameraRestPosition + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), 0);
        }
    }

    /// <summary>
    /// The ground is at height 0.
    /// </summary>
    public float GetDistanceFromGround()
    {
        return transform.position.y;
    }

    /// <summary>
    /// true takes off, false lands.
    /// </summary>
    public void PlayerCurrentState(bool fly)
    {
        isFlying = fly;
        playerAnimator.SetBool("Fly", fly);
    }

    /// <summary>
    /// Applies the current flying and carrying state to the animator again, after a reset.
    /// </summary>
    public void playerCurrentStateForinherits()
    {
        playerAnimator.SetBool("Fly", isFlying);
        playerAnimator.SetBool("Carry", isCarryingState);
    }

    /// <summary>
    /// Reaching the pickup point lands the player and holds it there for the pickup.
    /// </summary>
    public void ForFirstPoint()
    {
        PlayerCurrentState(false);
        joy.enable = false;
    }

    /// <summary>
    /// Stops the player; true also hides its body (children 0 and 1) for a cut-scene, which PlayerController shows
    /// again afterwards.
    /// </summary>
    public void StopPlayerGameIsOver(bool hideForCutScene)
    {
        PlayerCurrentState(false);
        joy.enable = false;
        if (hideForCutScene)
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    public void ResetPlayer()
    {
        PlayerCurrentState(false);
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
    }

    public void EnableJoyStick(bool isEnable)
    {
        joy.enable = isEnable;
    }

    public void DisableJoyStick()
    {
        joy.enable = false;
        joy.gameObject.SetActive(false);
    }

    public void ChangePlayerToCarrying()
    {
        isCarryingState = true;
        playerAnimator.SetBool("Carry", true);
    }

    public void EnableInHandPlayer(bool isEnable)
    {
        inHandPlayer.SetActive(isEnable);
    }

    /// <summary>
    /// "true" starts shaking the gameplay camera, "false" puts it back.
    /// </summary>
    public void CameraShake(string val)
    {
        if (shakeCamera == null)
        {
            shakeCamera = FindObjectOfType<VehicleCamera>();
            cameraRestPosition = shakeCamera.transform.localPosition;
        }
        isCameraShaking = val == "true";
        shakeCamera.transform.localPosition = cameraRestPosition;
    }
}
