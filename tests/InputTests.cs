/*
 * Checks InputController's reading of touches, editor axes and tilt. Touch replaces Input.touches
 * with a single finger 3 at an offset from (300, 400) and runs one frame, so each call is one
 * frame of input; other steps set Input fields and the platform directly. The tests cover the
 * swipe distance and direction, one swipe per gesture, lost fingers, how long IsInput keeps a
 * swipe, axes on the editor, averaged tilt and IsTouchHandled.
 */
using UnityEngine;
using Xunit;

public class InputTests {

	static InputController Input0 { get { return InputController.Instance; } }

	/// <summary>
	/// The same fingerId is reused on every call, so a Began phase starts a new gesture for that
	/// finger.
	/// </summary>
	static void Touch(float dx, float dy, TouchPhase phase) {
		Input.touches = new[] { new Touch { fingerId = 3, position = new Vector2(300 + dx, 400 + dy), phase = phase } };
		Host.RunFrame(Program.FrameTime);
	}

	[Fact]
	public void ATouchSwipesOncePastAFortySecondOfTheScreen() {
		Player.Start();
		Touch(0, 0, TouchPhase.Began);
		// A 20 px move is too short to swipe; 30 px swipes right.
		Touch(20, 0, TouchPhase.Moved);
		Assert.Equal(InputController.InputType.None, Input0.CurrentInput);
		Touch(30, 0, TouchPhase.Moved);
		Assert.Equal(InputController.InputType.SwipeRight, Input0.CurrentInput);
		// A later move in the same touch gives no new swipe, however far it goes.
		Touch(200, 0, TouchPhase.Moved);
		Assert.Equal(InputController.InputType.None, Input0.CurrentInput);

		Touch(0, 0, TouchPhase.Began);
		// The vertical part is larger and its y is negative, so the swipe is down; at (-40, 30)
		// the horizontal part wins and the swipe is left.
		Touch(30, -40, TouchPhase.Moved);
		Assert.Equal(InputController.InputType.SwipeDown, Input0.CurrentInput);
		Touch(0, 0, TouchPhase.Began);
		Touch(-40, 30, TouchPhase.Ended);
		Assert.Equal(InputController.InputType.SwipeLeft, Input0.CurrentInput);

		// A finger gone without an Ended phase is measured where it was last seen, then dropped.
		Touch(0, 0, TouchPhase.Began);
		Input.touches = new Touch[0];
		Host.RunFrame(Program.FrameTime);
		Assert.Equal(InputController.InputType.None, Input0.CurrentInput);
		// Only 10 px from the new Began point, so no swipe.
		Touch(100, 0, TouchPhase.Began);
		Touch(110, 0, TouchPhase.Moved);
		Assert.Equal(InputController.InputType.None, Input0.CurrentInput);
	}

	[Fact]
	public void IsInputKeepsTheLastSwipeForItsTimeWindow() {
		Player.Start();
		Touch(0, 0, TouchPhase.Began);
		Touch(0, 60, TouchPhase.Moved);
		Assert.True(Input0.IsInput(InputController.InputType.SwipeUp));
		Input.touches = new Touch[0];
		// After 0.2 s the default window has passed, yet a 0.5 s window still holds the swipe,
		// until 0.5 s more have gone.
		Host.RunFrame(0.2f);
		Assert.False(Input0.IsInput(InputController.InputType.SwipeUp));
		Assert.True(Input0.IsInput(InputController.InputType.SwipeUp, 0.5f));
		Host.RunFrame(0.5f);
		Assert.False(Input0.IsInput(InputController.InputType.SwipeUp, 0.5f));

		// A swipe in the frame after another keeps that one as the last input.
		Input.touches = new[] { new Touch { fingerId = 3, position = new Vector2(300, 400), phase = TouchPhase.Began },
			new Touch { fingerId = 4, position = new Vector2(300, 400), phase = TouchPhase.Began } };
		Host.RunFrame(Program.FrameTime);
		Input.touches = new[] { new Touch { fingerId = 3, position = new Vector2(300, 400), phase = TouchPhase.Stationary },
			new Touch { fingerId = 4, position = new Vector2(300, 460), phase = TouchPhase.Moved } };
		Host.RunFrame(Program.FrameTime);
		Touch(60, 0, TouchPhase.Moved);
		Assert.Equal(InputController.InputType.SwipeRight, Input0.CurrentInput);
		Assert.True(Input0.IsInput(InputController.InputType.SwipeUp, 0.5f));
	}

	[Fact]
	public void OnTheEditorTheAxesSwipe() {
		Player.Start();
		// On the editor the axes stand in for touches.
		Application.platform = RuntimePlatform.WindowsEditor;
		Input.axes["Vertical"] = -1;
		Host.RunFrame(Program.FrameTime);
		Assert.Equal(InputController.InputType.SwipeDown, Input0.CurrentInput);
		// A held axis swipes once; the next frame with it unchanged gives None.
		Host.RunFrame(Program.FrameTime);
		Assert.Equal(InputController.InputType.None, Input0.CurrentInput);
		// Pressing Horizontal swipes right even while Vertical stays at -1.
		Input.axes["Horizontal"] = 1;
		Host.RunFrame(Program.FrameTime);
		Assert.Equal(InputController.InputType.SwipeRight, Input0.CurrentInput);
	}

	[Fact]
	public void TheTiltAveragesTheLastFifteenClampedSamples() {
		Player.Start();
		Application.platform = RuntimePlatform.Android;
		// A y reading of -2 gives tilt 1 on Android.
		Input.acceleration = new Vector3(0, -2, 0);
		Player.Frames(20);
		Assert.Equal(1, Input0.CurrentTilt, 3);
		Input.acceleration = new Vector3(0, 0, 0);
		Player.Frames(5);
		// Five samples of 0 leave ten of the fifteen at 1, averaging 10/15.
		Assert.Equal(10 / 15f, Input0.CurrentTilt, 3);
		Application.platform = RuntimePlatform.IPhonePlayer;
		// Fifteen samples of -1/9 are expected to average -1/3, three times the x reading, on
		// iPhone.
		Input.acceleration = new Vector3(-1f / 9, 0, 0);
		Player.Frames(15);
		Assert.Equal(-1 / 3f, Input0.CurrentTilt, 3);
	}

	[Fact]
	public void AnEndedTouchIsHandledUnlessItIsStillTracked() {
		Player.Start();
		Assert.False(Input0.IsTouchHandled);
		Touch(0, 0, TouchPhase.Began);
		// Finger 4 ends without ever having begun, so it is untracked and its end counts as
		// handled.
		Input.touches = new[] { new Touch { fingerId = 3, phase = TouchPhase.Moved, position = new Vector2(305, 400) },
			new Touch { fingerId = 4, phase = TouchPhase.Ended } };
		Host.RunFrame(Program.FrameTime);
		Assert.True(Input0.IsTouchHandled);
		// No frame runs before the assert, so IsTouchHandled reads Input.touches directly: the
		// canceled finger 3 is still tracked and does not count as handled.
		Input.touches = new[] { new Touch { fingerId = 3, phase = TouchPhase.Canceled, position = new Vector2(305, 400) } };
		Assert.False(Input0.IsTouchHandled);
	}
}
