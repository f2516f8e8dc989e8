/// <summary>
/// Runs a single-screen round loop through the static state and step fields. Update resets the
/// scene once per round and waits for a touch to start. It then moves this object forward with a
/// rising speed and a live score. Once state and step are both 2, it shows the final score, stores
/// a new best and waits for a touch to reset. The fields are static, so every instance shares them.
/// </summary>
[System.Serializable]
public class start : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	public static int state;

	[System.NonSerialized]
	public static int terrainPick;

	[System.NonSerialized]
	public static int step;

	public UnityEngine.TextMesh tap;

	[System.NonSerialized]
	public static float speed;

	public UnityEngine.TextMesh score;

	public UnityEngine.TextMesh highscore;

	public UnityEngine.TextMesh nhs;

	public UnityEngine.TextMesh rate;

	public float hs;

	public UnityEngine.Transform car;

	public UnityEngine.Transform bcar;

	public UnityEngine.Transform plane;

	public UnityEngine.Transform cam;

	public UnityEngine.Material mat1;

	public UnityEngine.Material mat2;

	public UnityEngine.Material mat3;

	public int c;

	public int n;

	[System.NonSerialized]
	public static int i;

	public int f;

	/// <summary>
	/// Moves the object from startPos to endPos over time seconds. Lerp clamps its last step, so the
	/// object stops on endPos.
	/// </summary>
	public virtual System.Collections.IEnumerator jumpObject(UnityEngine.Transform thisTransform, UnityEngine.Vector3 startPos, UnityEngine.Vector3 endPos, float time)
	{
		// Progress grows by deltaTime / time each frame. For example, time 0.5 at 60 fps adds
		// about 0.033 per frame and finishes in roughly 30 frames.
		float i = 0;
		float rate = 1f / time;
		while (i < 1.0f)
		{
			i += UnityEngine.Time.deltaTime * rate;
			thisTransform.position = UnityEngine.Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	public virtual void Start()
	{
		step = 0;
		state = 0;
	}

	public virtual void Update()
	{
		// State machine: state is 0 (reset), 1 (running) or 2 (ended), and step marks its
		// progress. Setting step to 20 means this reset block runs only once per round and touches
		// are only accepted after it.
		if (state == 0 && step == 0)
		{
			this.f++;
			// f counts reset passes, so i is zeroed on the 2nd, 4th and so on up to the 18th
			// reset.
			if (this.f % 2 == 0 && this.f < 20) i = 0;
			this.score.active = false;
			this.bcar.animation.Stop();
			this.bcar.transform.localPosition = new UnityEngine.Vector3(0, 1, 0);
			this.bcar.transform.localRotation = UnityEngine.Quaternion.Euler(0, 180, 0);
			this.car.animation.Play("fastswim2");
			// Range with ints excludes 15, so each skybox gets five of the values 0 to 14, and the
			// last test always holds.
			int sky = UnityEngine.Random.Range(0, 15);
			if (sky < 5) UnityEngine.RenderSettings.skybox = this.mat1; else if (sky < 10) UnityEngine.RenderSettings.skybox = this.mat2; else if (sky < 15) UnityEngine.RenderSettings.skybox = this.mat3;
			this.c = 0;
			this.car.active = true;
			this.cam.animation.Stop();
			terrainPick = UnityEngine.Random.Range(0, 15);
			step = 20;
			this.plane.transform.localPosition = new UnityEngine.Vector3(0.0f, 0.1879857f, 1.380944f);
			this.cam.transform.localPosition = new UnityEngine.Vector3(0, 20, -34);
			this.cam.transform.localRotation = UnityEngine.Quaternion.Euler(20, 0, 0);
			this.transform.position = new UnityEngine.Vector3(0, -10, 0);
			this.highscore.text = "HighScore : " + UnityEngine.PlayerPrefs.GetInt("Ghs", 0);
			this.tap.text = "Tap To Play";
			this.nhs.active = false;
			speed = 30;
		}
		// Touches are read only while step is 20, that is, after the reset and before a round
		// starts.
		if (UnityEngine.Input.touchCount > 0 && step == 20)
		{
			UnityEngine.Touch touch = UnityEngine.Input.touches[0];
			if (touch.phase == UnityEngine.TouchPhase.Began)
			{
				// Screen y grows upward from the bottom, and the integer math gives 1280 for a
				// height of 1920. A tap in the top third opens a store page; a lower tap starts
				// the round.
				if (touch.position.y > UnityEngine.Screen.height * 2 / 3)
					UnityEngine.Application.OpenURL("market://details?id=YOUR_APP_ID");
				else
				{
					step = 1;
					state = 1;
				}
			}
		}
		if (state == 1)
		{
			if (step == 1)
			{
				this.score.active = true;
				this.plane.transform.animation.Play("up");
				step = 3;
			}
			// n counts the whole 100-unit stretches travelled. Each new stretch adds 1 to speed
			// while it is below 60, so speed goes from 30 to 60 over about 3000 units.
			this.n = (int)(this.transform.position.z / 100);
			if (this.n > this.c && speed < 60)
			{
				this.c = this.n;
				speed += 1;
			}
			this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed);
			this.score.text = "Score: " + (int)this.transform.position.z;
			// hs keeps the last live score for the end screen.
			this.hs = (int)this.transform.position.z;
		}
		if (state == 2)
		{
			if (step == 2)
			{
				this.score.active = false;
				this.plane.transform.animation.Play("pdown");
				this.highscore.text = " score : " + this.hs;
				// The stored best is replaced only by a strictly higher score.
				if (UnityEngine.PlayerPrefs.GetInt("Ghs", 0) < this.hs)
				{
					UnityEngine.Debug.Log("sdfsd");
					this.nhs.active = true;
					UnityEngine.PlayerPrefs.SetInt("Ghs", (int)this.hs);
				}
				this.tap.text = "Home";
				// Step 11 stops this block from running again and enables the touch check below.
				step = 11;
			}
			if (UnityEngine.Input.touchCount > 0 && step == 11)
			{
				UnityEngine.Touch touch = UnityEngine.Input.touches[0];
				if (touch.phase == UnityEngine.TouchPhase.Began)
				{
					if (touch.position.y > UnityEngine.Screen.height * 2 / 3)
						UnityEngine.Application.OpenURL("market://details?id=YOUR_OTHER_APP_ID");
					else
					{
						// Setting state and step back to 0 makes the reset block run on the next
						// frame.
						step = 0;
						state = 0;
					}
				}
			}
		}
	}
}
