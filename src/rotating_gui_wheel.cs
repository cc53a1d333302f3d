using UnityEngine;

/// <summary>
/// The steering wheel on the circle object. A finger put down on it and moved turns it by the
/// change of the finger's angle about its centre, within ±300, counterclockwise positive;
/// CarMain steers by wheelAngle, sign-flipped.
/// </summary>
[System.Serializable]
public class rotating_gui_wheel : MonoBehaviour
{
	public static float wheelAngle = 0.0f;

	public Texture2D wheel;
	public Rect wheelR = new Rect(60, 480, 280, 280);

	private float native_width = 1280;
	private float native_height = 800;
	private int finger = -1;

	public virtual void Start()
	{
		wheelAngle = 0;
	}

	public virtual void Update()
	{
		for(var i = 0; i < Input.touchCount; ++i)
		{
			Touch t = Input.GetTouch(i);
			if(t.phase == TouchPhase.Began && wheelR.Contains(ToLayout(t.position)))
				finger = t.fingerId;
			else if(t.fingerId == finger && (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled))
				finger = -1;
			else if(t.fingerId == finger && t.phase == TouchPhase.Moved)
			{
				// Angles are taken in the GUI's layout, y down, where a clockwise turn is positive,
				// so the change is sign-flipped.
				float before = AngleOf(ToLayout(t.position - t.deltaPosition));
				float now = AngleOf(ToLayout(t.position));
				wheelAngle = Mathf.Clamp(wheelAngle - Mathf.DeltaAngle(before, now), -300, 300);
			}
		}
	}

	private Vector2 ToLayout(Vector2 screen)
	{
		return new Vector2(screen.x * native_width / Screen.width, (Screen.height - screen.y) * native_height / Screen.height);
	}

	private float AngleOf(Vector2 p)
	{
		return Mathf.Atan2(p.y - wheelR.center.y, p.x - wheelR.center.x) * Mathf.Rad2Deg;
	}

	public virtual void OnGUI()
	{
		var res_w = Screen.width / native_width;
		var res_h = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(res_w, res_h, 1));
		GUIUtility.RotateAroundPivot(-wheelAngle, new Vector2(wheelR.center.x * res_w, wheelR.center.y * res_h));
		GUI.DrawTexture(wheelR, wheel);
	}
}
