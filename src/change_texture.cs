/*
 * Gives this object's material a randomly chosen texture from tex once, at start.
 */
using System;
using UnityEngine;

[Serializable]
public class change_texture : MonoBehaviour
{
	public Texture[] tex;

	public virtual void Start()
	{
		int index = UnityEngine.Random.Range(0, tex.Length);
		this.gameObject.renderer.material.mainTexture = tex[index];
	}
}
