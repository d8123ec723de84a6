/*
 * Base for camera image effects: Start turns the component off when the platform or the shader
 * can't run it, the material property builds one hidden material from the shader on first use, and
 * OnDisable destroys that material.
 */
using UnityEngine;

[RequireComponent (typeof(Camera)), AddComponentMenu("")]
public class CC_Base : MonoBehaviour
{
	public Shader shader;
	protected Material _material;

	public static bool IsLinear { get { return QualitySettings.activeColorSpace == ColorSpace.Linear; } }

	protected virtual void Start()
	{
		if (!SystemInfo.supportsImageEffects)
		{
			enabled = false;
			return;
		}

		if (!shader || !shader.isSupported)
			enabled = false;
	}

	protected Material material
	{
		get
		{
			if (_material == null)
			{
				_material = new Material(shader);
				_material.hideFlags = HideFlags.HideAndDontSave;
			}
			return _material;
		}
	}

	protected virtual void OnDisable()
	{
		if (_material)
			DestroyImmediate(_material);
	}
}
