/*
 * MonoBehaviour with lazily cached component getters (trans, gObject, rigid, anim, button, canvas,
 * collider, camera), a shared quitting flag set by OnApplicationQuit, and a Timer shortcut to the
 * coroutine timer of CTimerExtensionsForMonoBehaviour. It lives in the global namespace because
 * its subclasses in ZombieKiller and SolvoTix use it without importing each other.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CExtendedMonoBehaviour : MonoBehaviour
{
	#region Fields
	private static bool quitRequested;
	private static Scene quitScene;

	private Transform cachedTransform;
	private GameObject cachedGameObject;
	private Rigidbody cachedRigidbody;
	private Animator cachedAnimator;
	private Button cachedButton;
	private Canvas cachedCanvas;
	private Collider cachedCollider;
	private Camera cachedCamera;
	#endregion

	#region Properties
	/// <summary>
	/// True once the application has started to quit, so objects destroyed at shutdown can skip work.
	/// A quitting application loads no further scene, so the flag holds while the scene active at the
	/// quit is still the active one (a host that starts a fresh world afterwards is running again).
	/// </summary>
	public static bool IsQuiting
	{
		get
		{
			return quitRequested && SceneManager.GetActiveScene() == quitScene;
		}
	}

	/// <summary>Cached transform of this object.</summary>
	public Transform trans
	{
		get
		{
			if (this.cachedTransform == null)
			{
				this.cachedTransform = this.transform;
			}
			return this.cachedTransform;
		}
	}

	/// <summary>Cached game object of this component.</summary>
	public GameObject gObject
	{
		get
		{
			if (this.cachedGameObject == null)
			{
				this.cachedGameObject = this.gameObject;
			}
			return this.cachedGameObject;
		}
	}

	/// <summary>Cached Rigidbody on this object (null when there is none).</summary>
	public Rigidbody rigid
	{
		get
		{
			if (this.cachedRigidbody == null)
			{
				this.cachedRigidbody = this.GetComponent<Rigidbody>();
			}
			return this.cachedRigidbody;
		}
	}

	/// <summary>Cached Animator on this object (null when there is none).</summary>
	public Animator anim
	{
		get
		{
			if (this.cachedAnimator == null)
			{
				this.cachedAnimator = this.GetComponent<Animator>();
			}
			return this.cachedAnimator;
		}
	}

	/// <summary>Cached UI Button on this object (null when there is none).</summary>
	public Button button
	{
		get
		{
			if (this.cachedButton == null)
			{
				this.cachedButton = this.GetComponent<Button>();
			}
			return this.cachedButton;
		}
	}

	/// <summary>Cached Canvas on this object (null when there is none).</summary>
	public Canvas canvas
	{
		get
		{
			if (this.cachedCanvas == null)
			{
				this.cachedCanvas = this.GetComponent<Canvas>();
			}
			return this.cachedCanvas;
		}
	}

	/// <summary>Cached Collider on this object (null when there is none).</summary>
	public new Collider collider
	{
		get
		{
			if (this.cachedCollider == null)
			{
				this.cachedCollider = this.GetComponent<Collider>();
			}
			return this.cachedCollider;
		}
	}

	/// <summary>Cached Camera on this object (null when there is none).</summary>
	public new Camera camera
	{
		get
		{
			if (this.cachedCamera == null)
			{
				this.cachedCamera = this.GetComponent<Camera>();
			}
			return this.cachedCamera;
		}
	}
	#endregion

	#region Unity Methods
	protected virtual void OnApplicationQuit()
	{
		quitRequested = true;
		quitScene = SceneManager.GetActiveScene();
	}
	#endregion

	#region Timer
	/// <summary>
	/// Calls pAction once after pDelay seconds (scaled time unless pUseTimeScale is false).
	/// </summary>
	public IEnumerator Timer(Action pAction, float pDelay, bool pUseTimeScale = true)
	{
		return SolvoTix.CTimerExtensionsForMonoBehaviour.Timer(this, pAction, pDelay, pUseTimeScale);
	}
	#endregion
}
