// Stand-in for NGUI 3: widgets that hold their state, UIEventListener fed by the OnClick/OnPress messages
// (NGUI's camera sends them; here the host does), tweens that play over time, NGUITools.AddChild.
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIAtlas : MonoBehaviour { }

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1;
	public UIAtlas atlas;
}

public class UISlider : MonoBehaviour
{
	public float value;
	public Transform thumb;
}

public class UIToggle : MonoBehaviour
{
	public bool value;
	/// <summary>
	/// A click only flips value; no toggle group or onChange callbacks run, as they do in NGUI.
	/// </summary>
	void OnClick() { value = !value; }
}

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }
	public Color defaultColor = Color.white;
	public State state;
	/// <summary>
	/// This stub only stores the state; NGUI's button also tweens the widget colour to match.
	/// </summary>
	public virtual void SetState(State state, bool instant) { this.state = state; }
}

// A disabled button has its collider off, so no click reaches it.
public class UIButton : UIButtonColor
{
	[SerializeField] string normal;
	public string hoverSprite, pressedSprite;
	public string normalSprite
	{
		get { return normal; }
		set
		{
			normal = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null) sprite.spriteName = value;
		}
	}
	public bool isEnabled
	{
		get { return enabled && (collider == null || collider.enabled); }
		set
		{
			if (collider != null) collider.enabled = value;
			SetState(value ? State.Normal : State.Disabled, true);
		}
	}
	Collider collider { get { return gameObject.collider; } }
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public VoidDelegate onClick;
	public BoolDelegate onPress;

	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public float factor;
	public bool forward = true;

	public void Play(bool forward) { this.forward = forward; enabled = true; }
	public void PlayReverse() { Play(false); }

	void Update()
	{
		factor = Mathf.Clamp01(factor + (forward ? 1 : -1) * Time.deltaTime / duration);
		OnUpdate(factor);
		if (factor == (forward ? 1 : 0)) enabled = false;
	}
	protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public bool includeChildren;
	public bool resetOnPlay;

	public void Play(bool forward)
	{
		GameObject go = tweenTarget ?? gameObject;
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>();
		foreach (UITweener tw in tweens)
		{
			if (resetOnPlay) tw.factor = forward ? 0 : 1;
			tw.Play(forward);
		}
	}
}

// No animation clips here: a play is recorded.
public class UIPlayAnimation : MonoBehaviour
{
	public int plays;
	public bool lastForward;
	public void Play(bool forward) { plays++; lastForward = forward; }
	public void Play(bool forward, bool onlyIfDifferent) { Play(forward); }
}

public class UIPlaySound : MonoBehaviour
{
	public int plays;
	public void Play() { plays++; }
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200, cellHeight = 200;
	public bool repositionNow;
	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		// Children are stacked in one column, and cellWidth is ignored, unlike NGUI's grid.
		for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).localPosition = new Vector3(0, -i * cellHeight, 0);
	}
}

public class UIScrollView : MonoBehaviour
{
	public Vector2 dragAmount;
	/// <summary>
	/// This stub only records the amounts; NGUI's scroll view also moves its content.
	/// </summary>
	public void SetDragAmount(float x, float y, bool updateScrollbars) { dragAmount = new Vector2(x, y); }
}

public class UICamera : MonoBehaviour
{
	public enum ControlScheme { Mouse, Touch, Controller }
	public static ControlScheme currentScheme { get { return ControlScheme.Touch; } }
	// No pointer hovers over anything here.
	public static bool IsHighlighted(GameObject go) { return false; }
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		var go = (GameObject)Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		// Only position and layer are set; NGUI's AddChild also resets local rotation and scale.
		go.transform.localPosition = Vector3.zero;
		go.layer = parent.layer;
		return go;
	}
}
