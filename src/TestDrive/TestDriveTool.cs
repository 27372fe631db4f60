/*
 * Lets UI buttons record the player's driving and replay stored demo drives on the current car.
 * Each button handler makes sure a TestDriveToolMain exists. If the scene has none, it adds one to
 * GameManager's vehicle controller object and wires its controller and input, then calls the
 * matching start method. While recording, TestDriveToolMain samples input and pose every physics
 * step. While playing, it feeds one stored step per FixedUpdate into the car's input until the
 * list runs out. Starting a demo saves the car's current pose so ResetCar can put it back.
 */
using UnityEngine;
using UnityEngine.UI;
using EVP;
using WELDALOR;

namespace TestDrive
{
	public class TestDriveToolButton : MonoBehaviour
	{
		public GameObject recordButton;
		/// <summary>
		/// Overwritten by a fresh scene search in every handler, so a component that already exists
		/// is used even when this button created none.
		/// </summary>
		TestDriveToolMain testDriveMain;

		/// <summary>
		/// Recording is a debug feature of the build.
		/// </summary>
		void Start()
		{
			// Hides the record button unless the test-drive debug module reports active.
			recordButton.SetActive(ManagerDebug.IsDebugModuleActived(DebugFeatures.TestDrive));
		}
		public void StartDemoDrivingStartBrake()
		{
			// With no car spawned there is nothing to drive, so the button does nothing.
			if (!GameManager.instance.vehicleController) return;

			// The new component reads its TestDriveToolData demos from Resources as it wakes.
			if (FindObjectOfType<TestDriveToolMain>() == null)
			{
				// AddComponent on an active object runs Awake at once, so the demo data is loaded
				// before the fields below are assigned.
				TestDriveToolMain testDrive = GameManager.instance.vehicleController.gameObject.AddComponent<TestDriveToolMain>();
				testDrive.vehicleController = GameManager.instance.vehicleController;
				testDrive.carInput = GameManager.instance.vehicleController.gameObject.GetComponent<AIM_CarInput>();
				testDriveMain = testDrive;
			}
			testDriveMain = FindObjectOfType<TestDriveToolMain>();
			testDriveMain.StartPlayingStepsStartBrake();
		}
		public void StartDemoDriving90Turn()
		{
			if (!GameManager.instance.vehicleController) return;

			if (FindObjectOfType<TestDriveToolMain>() == null)
			{
				TestDriveToolMain testDrive = GameManager.instance.vehicleController.gameObject.AddComponent<TestDriveToolMain>();
				testDrive.vehicleController = GameManager.instance.vehicleController;
				testDrive.carInput = GameManager.instance.vehicleController.gameObject.GetComponent<AIM_CarInput>();
				testDriveMain = testDrive;
			}
			testDriveMain = FindObjectOfType<TestDriveToolMain>();
			testDriveMain.StartPlayingSteps90Turn();
		}
		public void StartDemoDriving180Turn()
		{
			if (!GameManager.instance.vehicleController) return;

			if (FindObjectOfType<TestDriveToolMain>() == null)
			{
				TestDriveToolMain testDrive = GameManager.instance.vehicleController.gameObject.AddComponent<TestDriveToolMain>();
				testDrive.vehicleController = GameManager.instance.vehicleController;
				testDrive.carInput = GameManager.instance.vehicleController.gameObject.GetComponent<AIM_CarInput>();
				testDriveMain = testDrive;
			}
			testDriveMain = FindObjectOfType<TestDriveToolMain>();
			testDriveMain.StartPlayingSteps180Turn();
		}
		public void StartDemoDrivingZigZag()
		{
			if (!GameManager.instance.vehicleController) return;

			if (FindObjectOfType<TestDriveToolMain>() == null)
			{
				TestDriveToolMain testDrive = GameManager.instance.vehicleController.gameObject.AddComponent<TestDriveToolMain>();
				testDrive.vehicleController = GameManager.instance.vehicleController;
				testDrive.carInput = GameManager.instance.vehicleController.gameObject.GetComponent<AIM_CarInput>();
				testDriveMain = testDrive;
			}
			testDriveMain = FindObjectOfType<TestDriveToolMain>();
			testDriveMain.StartPlayingStepsZigZag();
		}

		public void StarRecordingDemoDriving()
		{
			if (!GameManager.instance.vehicleController) return;

			if (FindObjectOfType<TestDriveToolMain>() == null)
			{
				TestDriveToolMain testDrive = GameManager.instance.vehicleController.gameObject.AddComponent<TestDriveToolMain>();
				testDrive.vehicleController = GameManager.instance.vehicleController;
				testDrive.carInput = GameManager.instance.vehicleController.gameObject.GetComponent<AIM_CarInput>();
				testDriveMain = testDrive;
			}
			testDriveMain = FindObjectOfType<TestDriveToolMain>();
			testDriveMain.StartRecording();
		}

		public void ResetCar()
		{
			// Sets the test-drive button back to white (a lerp from white to white) and hides the
			// snake option's check mark; both paths must exist under this object.
			var snakeButton = transform.Find("TestDriveBtn/").GetComponent<Image>();
			snakeButton.color = Color.Lerp(Color.white, Color.white, 1);

			var CheckMark = transform.Find("MenuOptions/Options/TestDrivePannel/SnakeButton/CheckMark").GetComponent<Image>();
			CheckMark.color = new Color(0, 0, 0, 0);

			// The UI reset above happens even when no car exists.
			if (!GameManager.instance.vehicleController) return;

			if (FindObjectOfType<TestDriveToolMain>() == null)
			{
				TestDriveToolMain testDrive = GameManager.instance.vehicleController.gameObject.AddComponent<TestDriveToolMain>();
				testDrive.vehicleController = GameManager.instance.vehicleController;
				testDrive.carInput = GameManager.instance.vehicleController.gameObject.GetComponent<AIM_CarInput>();
				testDriveMain = testDrive;
			}
			testDriveMain = FindObjectOfType<TestDriveToolMain>();
			testDriveMain.ResetCar();
		}
	}

	public class TestDriveToolMain : MonoBehaviour
	{
		/// <summary>
		/// Recording target; Awake creates a fresh in-memory instance when none is assigned.
		/// </summary>
		public TestDriveToolData ControlSteepsRec;
		public TestDriveToolData ControlSteepsStartBrake;
		public TestDriveToolData ControlSteeps90Turn;
		public TestDriveToolData ControlSteeps180Turn;
		public TestDriveToolData ControlSteepsZigZag;
		/// <summary>
		/// Set by the StartPlaying methods and read by PlayStep.
		/// </summary>
		private TestDriveToolData CurrentTestDriveData;

		public EVP.AIM_VehicleControllerCustom vehicleController;
		public AIM_CarInput carInput;
		public bool testThat;

		public bool recording;
		public bool playing;

		/// <summary>
		/// Car pose saved when the last demo started; ResetCar returns to it.
		/// </summary>
		Vector3 initialPosition;
		Quaternion initialRotation;

		/// <summary>
		/// Input sampled in FixedUpdate and handed to RecordStep.
		/// </summary>
		InputData newtStep;
		/// <summary>
		/// Index of the next step to replay; it advances once per FixedUpdate, so a demo lasts as
		/// many physics steps as it has entries.
		/// </summary>
		int stepIndex;
		InputData currentStep;


		void Start()
		{
		}

		/// <summary>
		/// Created in code without its data: the recording starts empty and each demo is read from
		/// Resources/TestDrive&lt;demo&gt;.json.
		/// </summary>
		void Awake()
		{
			// ?? keeps any data assigned in the inspector; Resources.Load gives null when the
			// named asset is missing.
			ControlSteepsRec = ControlSteepsRec ?? ScriptableObject.CreateInstance<TestDriveToolData>();
			ControlSteepsStartBrake = ControlSteepsStartBrake ?? Resources.Load<TestDriveToolData>("TestDriveStartBrake");
			ControlSteeps90Turn = ControlSteeps90Turn ?? Resources.Load<TestDriveToolData>("TestDrive90Turn");
			ControlSteeps180Turn = ControlSteeps180Turn ?? Resources.Load<TestDriveToolData>("TestDrive180Turn");
			ControlSteepsZigZag = ControlSteepsZigZag ?? Resources.Load<TestDriveToolData>("TestDriveZigZag");
		}

		void FixedUpdate()
		{
			// Recording and playback are checked separately. StartRecording turns playback off,
			// but starting a demo does not stop recording.
			if (recording)
			{
				newtStep = new InputData();
				// Legacy input axes run from -1 to 1; handbrake and nitro are stored as 1 or 0.
				newtStep.accelerate = Input.GetAxis("Vertical");
				newtStep.steering = Input.GetAxis("Horizontal");
				newtStep.handbrake = Input.GetKey(KeyCode.Space) ? 1 : 0;
				newtStep.nitrusFire = Input.GetKey(KeyCode.LeftShift) ? 1 : 0;
				RecordStep();
			}

			if (playing)
			{
				PlayStep();
			}
		}

		/// <summary>
		/// Runs once per FixedUpdate while recording, so at a 0.02 s fixed step, ten seconds of
		/// driving adds 500 steps, each with the car's pose and forward direction.
		/// </summary>
		public void RecordStep()
		{
			InputData newStep = new InputData();
			newStep = newtStep;
			ControlSteepsRec.inputSteps.Add(newStep);

			newStep.eulerAnglesVec_x = transform.eulerAngles.x;
			newStep.eulerAnglesVec_y = transform.eulerAngles.y;
			newStep.eulerAnglesVec_z = transform.eulerAngles.z;
			newStep.posVec_x = transform.position.x;
			newStep.posVec_y = transform.position.y;
			newStep.posVec_z = transform.position.z;

			newStep.forwardVec_x = transform.forward.x;
			newStep.forwardVec_y = transform.forward.y;
			newStep.forwardVec_z = transform.forward.z;
		}

		public void PlayStep()
		{
			// After the last step, playback ends and the car keeps the last input values that were
			// applied.
			if (stepIndex < CurrentTestDriveData.inputSteps.Count)
			{
				currentStep = CurrentTestDriveData.inputSteps[stepIndex];
				carInput.accelerate = currentStep.accelerate;
				carInput.steer = currentStep.steering;
				// Recorded buttons are stored as 1 or 0; any other value counts as released. The
				// car's input has no nitro, so nitrusFire is kept but not replayed.
				carInput.handbrake = currentStep.handbrake == 1 ? true : false;

				stepIndex++;
			}
			else
			{
				playing = false;
			}
		}

		public void StartPlayingStepsStartBrake()
		{
			CurrentTestDriveData = ControlSteepsStartBrake;

			// Saved before teleporting, so ResetCar returns the car to where it stood when the
			// demo was started.
			initialPosition = transform.position;
			initialRotation = transform.rotation;
			// Moves the car to the first recorded pose so the replayed inputs start where they
			// were recorded.
			transform.position = new Vector3(CurrentTestDriveData.inputSteps[0].posVec_x, CurrentTestDriveData.inputSteps[0].posVec_y, CurrentTestDriveData.inputSteps[0].posVec_z);
			transform.rotation = Quaternion.Euler(new Vector3(CurrentTestDriveData.inputSteps[0].eulerAnglesVec_x, CurrentTestDriveData.inputSteps[0].eulerAnglesVec_y, CurrentTestDriveData.inputSteps[0].eulerAnglesVec_z)); ;

			// Each replay starts from the first step, also right after another demo.
			stepIndex = 0;
			playing = true;
			// Hides the demo menu while the drive plays.
			GameManager.instance.DemoCanvas.SetActive(false);
		}

		public void StartPlayingSteps90Turn()
		{
			// Same sequence as StartPlayingStepsStartBrake, using the 90-degree turn data.
			CurrentTestDriveData = ControlSteeps90Turn;

			initialPosition = transform.position;
			initialRotation = transform.rotation;
			transform.position = new Vector3(CurrentTestDriveData.inputSteps[0].posVec_x, CurrentTestDriveData.inputSteps[0].posVec_y, CurrentTestDriveData.inputSteps[0].posVec_z);
			transform.rotation = Quaternion.Euler(new Vector3(CurrentTestDriveData.inputSteps[0].eulerAnglesVec_x, CurrentTestDriveData.inputSteps[0].eulerAnglesVec_y, CurrentTestDriveData.inputSteps[0].eulerAnglesVec_z)); ;

			stepIndex = 0;
			playing = true;
			GameManager.instance.DemoCanvas.SetActive(false);
		}
		public void StartPlayingSteps180Turn()
		{
			// Same sequence, using the 180-degree turn data.
			CurrentTestDriveData = ControlSteeps180Turn;

			initialPosition = transform.position;
			initialRotation = transform.rotation;
			transform.position = new Vector3(CurrentTestDriveData.inputSteps[0].posVec_x, CurrentTestDriveData.inputSteps[0].posVec_y, CurrentTestDriveData.inputSteps[0].posVec_z);
			transform.rotation = Quaternion.Euler(new Vector3(CurrentTestDriveData.inputSteps[0].eulerAnglesVec_x, CurrentTestDriveData.inputSteps[0].eulerAnglesVec_y, CurrentTestDriveData.inputSteps[0].eulerAnglesVec_z)); ;

			stepIndex = 0;
			playing = true;
			GameManager.instance.DemoCanvas.SetActive(false);
		}
		public void StartPlayingStepsZigZag()
		{
			// Same sequence, using the zig-zag data.
			CurrentTestDriveData = ControlSteepsZigZag;

			initialPosition = transform.position;
			initialRotation = transform.rotation;
			transform.position = new Vector3(CurrentTestDriveData.inputSteps[0].posVec_x, CurrentTestDriveData.inputSteps[0].posVec_y, CurrentTestDriveData.inputSteps[0].posVec_z);
			transform.rotation = Quaternion.Euler(new Vector3(CurrentTestDriveData.inputSteps[0].eulerAnglesVec_x, CurrentTestDriveData.inputSteps[0].eulerAnglesVec_y, CurrentTestDriveData.inputSteps[0].eulerAnglesVec_z)); ;

			stepIndex = 0;
			playing = true;
			GameManager.instance.DemoCanvas.SetActive(false);
		}

		public void StopPlaying()
		{
			// Only stops feeding steps; the car's input keeps its last values and its pose is not
			// restored.
			playing = false;
		}

		public void StartRecording()
		{
			newtStep = new InputData();
			recording = true;
			// Clears the previous take so each recording starts empty, and stops playback so
			// replayed input does not mix with the player's.
			ControlSteepsRec.inputSteps.Clear();
			stepIndex = 0;
			currentStep = new InputData();
			playing = false;
			Debug.Log("Recording");
		}

		public void ClearAllSteps()
		{
			// Leaves the recording flag as it is, so an ongoing recording keeps adding steps.
			ControlSteepsRec.inputSteps.Clear();
			Debug.Log("Steps Cleared");
		}


		public void ResetCar()
		{
			// Uses the pose stored by the last StartPlaying call; before any demo these hold
			// default zero values.
			transform.position = initialPosition;
			transform.rotation = initialRotation;
			stepIndex = 0;
			currentStep = new InputData();
			playing = false;
		}
	}
}
