/*
 * Turns input into one-frame swipe events and a smoothed tilt. Each Update, the editor reads
 * keyboard axes through UpdateInput, while devices track touches from their start point and read
 * the accelerometer; both paths end in SetNewInput or ResetInput. RealInput holds this frame's raw
 * swipe, and CurrentInput holds it only when it differs from the previous frame's. ResetInput
 * moves a finished swipe into LastInputType, so IsInput can still accept it for a short window.
 * Tilt samples in −1..1 go into a rolling list of fifteen that CurrentTilt averages.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InputController : MonoBehaviour {

    public static InputController Instance = null;

    public enum InputType {SwipeUp, SwipeDown, SwipeRight, SwipeLeft, None}

    private class InputTouch {
        public int fingerId;
        public Vector2 startPosition;
        public Touch touch;

        public bool IsTouchExists {
            // Reading this also refreshes touch from Input.touches, so it must be read before
            // touch.phase or touch.position are used.
            get { return GetTouchById(fingerId, ref touch); }
        }

        public override string ToString() {
            return string.Format("St:{0} Cur:{1} Ph: {2} {3}", startPosition, touch.position, touch.phase, IsTouchExists);
        }
    }


    private const float TiltMax = 30;
    /// <summary>
    /// The swipe threshold is screen height over 42, so a 1920 px screen needs about 46 px of
    /// movement.
    /// </summary>
    private const int SwipeReverseCoefficient = 42;

    private static int SwipeDelta;

    private InputType prevInput;

    public InputType RealInput { get; private set; }
    public InputType CurrentInput { get; private set; }
    private float CurrentInputTime { get; set; }
    /// <summary>
    /// Mean of the stored samples, or 0 before Start or with no samples; for example, 0.2, 0.4 and
    /// 0.6 give 0.4.
    /// </summary>
    public float CurrentTilt {
        get {
            if (tilts == null) {
                return 0;
            }
            if (tilts.Count == 0) {
                return 0;
            }
            float tilt = 0;
            foreach (var item in tilts) {
                tilt += item;
            }
            return tilt / tilts.Count;
        }
    }
    private InputType LastInputType { get; set; }
    private float LastInputTime { get; set; }

    const int tiltApproximationRate = 15;
    private List<float> tilts;

    public bool IsInput(InputType inputType) {
        return IsInput(inputType, 0);
    }

    /// <summary>
    /// True for the current swipe, or for the last one if it happened no more than time seconds
    /// ago: a last SwipeUp at 10.0, checked at 10.15 with time 0.2, gives true.
    /// </summary>
    public bool IsInput(InputType inputType, float time) {
        return CurrentInput == inputType || ((LastInputType == inputType) && (Time.time - LastInputTime <= time));
    }

    void Awake() {
        Instance = this;
    }

	void Start () {
        SwipeDelta = Mathf.RoundToInt(Screen.height / (float)SwipeReverseCoefficient);
        Touches = new List<InputTouch>();
        LastInputType = InputType.None;
        LastInputTime = 0;
        RealInput = InputType.None;
        CurrentInput = InputType.None;
        CurrentInputTime = 0;
        tilts = new List<float>();
	}
	
	void Update () {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor) {
            UpdateInput();
        }
        else {
            UpdateTouches();
            UpdateAcceleration();
        }

        // Saved after this frame's update, so SetNewInput can spot a repeated direction next
        // frame.
        prevInput = RealInput;

        // Keeps CurrentInput from outlasting the frame in which the swipe was set.
        if (RealInput == InputType.None) {
            CurrentInput = InputType.None;
        }
	}

    private List<InputTouch> Touches { get; set; }

    // A finger that is gone leaves touch as it was last seen, so it is measured where it was lifted.
    private static bool GetTouchById(int id, ref Touch touch) {
        foreach (var iTouch in Input.touches) {
            if (iTouch.fingerId == id) {
                touch = iTouch;
                return true;
            }
        }

        return false;
    }

    private void UpdateTouches() {
        // Clearing first makes a swipe last one frame, and the previous swipe is archived for
        // IsInput.
        ResetInput();

        foreach (var iTouch in Input.touches) {
            if (iTouch.phase == TouchPhase.Began) {
                Touches.Add(new InputTouch() { fingerId = iTouch.fingerId, startPosition = iTouch.position });
            }
        }

        var removeList = new List<InputTouch>();

        // Touches are checked once they move, end or vanish. Finished ones are collected and
        // removed after the loop, because the list can't change while it is being enumerated.
        foreach (var item in Touches) {
            if ((!item.IsTouchExists) || item.touch.phase == TouchPhase.Moved || item.touch.phase == TouchPhase.Ended) {
                if (EvaluateTouch(item)) {
                    removeList.Add(item);
                }
            }
        }
        foreach (var item in removeList) {
            Touches.Remove(item);
        }
    }

    private bool EvaluateTouch(InputTouch touch) {
        // The dominant axis decides the direction: X 60 and Y -20 with a threshold of 46 give
        // SwipeRight, while X 30 and Y 10 give nothing. Returning true drops the touch, so one
        // stroke fires one swipe.
        var X = touch.touch.position.x - touch.startPosition.x;
        var Y = touch.touch.position.y - touch.startPosition.y;


        if (Mathf.Abs(X) >= Mathf.Abs(Y)) {
            if (X > SwipeDelta) {
                SetNewInput(InputType.SwipeRight);
                return true;
            } else {
                if (X < -SwipeDelta) {
                    SetNewInput(InputType.SwipeLeft);
                    return true;
                }
            }
        } else {
            if (Y > SwipeDelta) {
                SetNewInput(InputType.SwipeUp);
                return true;
            } else {
                if (Y < -SwipeDelta) {
                    SetNewInput(InputType.SwipeDown);
                    return true;
                }
            }
        }

        // Too short a movement sets no input; the touch is kept unless it ended or its finger is
        // gone, so a longer drag can still count.
        if (touch.touch.phase == TouchPhase.Ended || !touch.IsTouchExists) {
            return true;
        }

        return false;
    }

    private void UpdateGyro() {
        var tilt = Input.gyro.rotationRate.z;
        if (tilt > TiltMax) {
            tilt = TiltMax;
        }
        if (tilt < -TiltMax) {
            tilt = -TiltMax;
        }
        AddTilt(tilt / TiltMax);
    }

    /// <summary>
    /// Keeps at most the 15 newest samples, dropping the oldest first.
    /// </summary>
    private void AddTilt(float tilt) {
        tilts.Add(tilt);
        while (tilts.Count > tiltApproximationRate) {
            tilts.RemoveAt(0);
        }
    }

    /// <summary>
    /// Android uses the negated y axis and iPhone the x axis; other platforms add 0. The reading
    /// times 90 is clamped to ±30 and scaled to ±1, so 0.2 gives 0.6 and 0.5 gives 1.
    /// </summary>
    private void UpdateAcceleration() {

        var axis = 0f;

        if (Application.platform == RuntimePlatform.Android) {
            axis = -Input.acceleration.y;
        } else {
            if (Application.platform == RuntimePlatform.IPhonePlayer) {
                axis = Input.acceleration.x;
            }
        }

        var tilt = axis * 90;
        if (tilt > TiltMax) {
            tilt = TiltMax;
        }
        if (tilt < -TiltMax) {
            tilt = -TiltMax;
        }
        AddTilt(tilt / TiltMax);
    }

    private void SetNewInput(InputType inputType) {
        ResetInput();
        RealInput = inputType;
        CurrentInputTime = Time.time;

        // The same direction as last frame's raw input yields no CurrentInput, so a held key or a
        // repeat in consecutive frames fires only once.
        if (RealInput == prevInput) {
            CurrentInput = InputType.None;
        }
        else {
            CurrentInput = RealInput;
        }
    }

    private void ResetInput() {
        if (RealInput != InputType.None) {
            LastInputType = RealInput;
            LastInputTime = CurrentInputTime;
        }

        RealInput = InputType.None;
    }

    private void UpdateInput() {
        // Horizontal wins over vertical; with neither pressed, the previous swipe is archived.
        var xSwipe = Input.GetAxisRaw("Horizontal");
        var ySwipe = Input.GetAxisRaw("Vertical");
        var tilt = Input.GetAxis("Tilting");

        AddTilt(tilt);

        if (xSwipe > 0) {
            SetNewInput(InputType.SwipeRight);
        } else if (xSwipe < 0) {
            SetNewInput(InputType.SwipeLeft);
        } else if (ySwipe > 0) {
            SetNewInput(InputType.SwipeUp);
        } else if (ySwipe < 0) {
            SetNewInput(InputType.SwipeDown);
        } else {
            ResetInput();
        }
    }

    /// <summary>
    /// False when no touch ended or was canceled this frame; otherwise true when the first such
    /// finger is not among the tracked touches.
    /// </summary>
    public bool IsTouchHandled {
        get {
            var endedTouches = Input.touches.Where(touch => touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled).ToList();
            if (!endedTouches.Any()) {
                return false;
            }

            var endedTouch = endedTouches.First();
            return Touches.All(touch => endedTouch.fingerId != touch.fingerId);
        }
    }
}
