/*
 * Animates an on-screen accelerator or brake button: it finds the CarMain on the object tagged
 * main and, after each frame's updates, shows the pressed or normal texture for the matching flag
 * while easing the button's scale toward the matching target.
 */
using System;
using UnityEngine;

[Serializable]
public class pressed_effect : MonoBehaviour
{
	public bool is_acc;

	public bool is_brake;

	public Texture2D normal_acc;

	public Texture2D pressed_acc;

	public Texture2D normal_brake_image;

	public Texture2D pressed_brake_image;

	private CarMain obj;

	private GUITexture tex;

	private Vector3 normal_acc_scale = new Vector3(0.03f, 0.1f, 1f);

	private Vector3 pressed_acc_scale = new Vector3(-0.05f, -0.05f, 1f);

	private Vector3 normal_brake_scale = new Vector3(0.04f, -0.03f, 1f);

	private Vector3 pressed_brake_scale = new Vector3(-0.06f, -0.1f, 1f);

	/// <summary>
	/// This is eased 5% of the gap toward a target each frame, so about half the gap closes in 14
	/// frames.
	/// </summary>
	private Vector3 current_scale;

	public virtual void Start()
	{
		GameObject main = GameObject.FindGameObjectWithTag("main");
		this.obj = (CarMain)main.GetComponent("CarMain");
		this.tex = (GUITexture)this.gameObject.GetComponent("GUITexture");
		this.current_scale = this.tex.transform.localScale;
	}

	/// <summary>
	/// Running in LateUpdate means flags set during this frame's Update calls are already seen; the
	/// texture swaps at once while the scale only eases, so a quick tap changes the image but moves
	/// the scale just 5 percent of the gap.
	/// </summary>
	public virtual void LateUpdate()
	{
		// Only is_acc picks the pair: when it is false the brake textures and scales are used,
		// whatever is_brake holds.
		if (this.is_acc)
		{
			if (this.obj.acc_pressed)
			{
				this.tex.texture = this.pressed_acc;
				this.current_scale = Vector3.Lerp(this.current_scale, this.pressed_acc_scale, 0.05f);
				this.tex.gameObject.transform.localScale = this.current_scale;
			}
			else
			{
				this.tex.texture = this.normal_acc;
				this.current_scale = Vector3.Lerp(this.current_scale, this.normal_acc_scale, 0.05f);
				this.tex.gameObject.transform.localScale = this.current_scale;
			}
		}
		else if (this.obj.brake_pressed)
		{
			this.tex.texture = this.pressed_brake_image;
			this.current_scale = Vector3.Lerp(this.current_scale, this.pressed_brake_scale, 0.05f);
			this.tex.gameObject.transform.localScale = this.current_scale;
		}
		else
		{
			this.tex.texture = this.normal_brake_image;
			this.current_scale = Vector3.Lerp(this.current_scale, this.normal_brake_scale, 0.05f);
			this.tex.gameObject.transform.localScale = this.current_scale;
		}
	}
}
