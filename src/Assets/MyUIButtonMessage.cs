using UnityEngine;

public class MyUIButtonMessage : MonoBehaviour {
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}

	public GameObject target;
	public string functionName;
	public string functionName1;
	public string functionName2;
	public GameObject SkillButton;
	public Trigger trigger = Trigger.OnClick;

	/// <summary>
	/// Whether the message will be sent to the target object only, or to all children as well.
	/// </summary>

	public bool includeChildren = false;

	bool mStarted = false;

	/// <summary>
	/// Unity's Start function.
	/// </summary>

	void Start ()
	{
		mStarted = true;
	}

	/// <summary>
	/// Sent by the UICamera, if one is present.
	/// </summary>
	void OnEnable ()
	{
		// OnEnable also runs before Start on first activation; the flag limits the hover re-sync
		// to later re-enables.
		if (mStarted)
			OnHover(UICamera.IsHighlighted(gameObject));
	}

	/// <summary>
	/// Input event notification.
	/// </summary>
	
	void OnHover (bool isOver)
	{
		if (enabled)
		{
			// && binds tighter than ||, so this reads as (over and OnMouseOver) or (not over and
			// OnMouseOut).
			if (isOver && trigger == Trigger.OnMouseOver ||
				!isOver && trigger == Trigger.OnMouseOut) Send();
		}
	}

	/// <summary>
	/// Input event notification.
	/// </summary>
	
	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if (isPressed && trigger == Trigger.OnPress ||
				!isPressed && trigger == Trigger.OnRelease) Send();
		}
	}

	/// <summary>
	/// Input event notification.
	/// </summary>

	void OnSelect (bool isSelected)
	{
		if (enabled)
		{
			// Selecting only counts as hovering under the controller scheme; deselecting always
			// reports hover-out.
			if (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller)
				OnHover(isSelected);
		}
	}

	/// <summary>
	/// Input event notification.
	/// </summary>

	void OnClick ()
	{
		if (enabled && trigger == Trigger.OnClick)
		{
			Send();
		}
	}

	/// <summary>
	/// Input event notification.
	/// </summary>

	void OnDoubleClick ()
	{
		if (enabled && trigger == Trigger.OnDoubleClick)
		{
			Send();
		}
	}

	/// <summary>
	/// Send the notification.
	/// </summary>

	void Send ()
	{
		// An empty functionName stops every send, even when functionName1 or functionName2 is set.
		if (string.IsNullOrEmpty(functionName)) return;

		// The fallback is stored in the field, so later sends keep targeting this object.
		if (target == null) target = gameObject;

		if (includeChildren)
		{
			Transform[] transforms = target.GetComponentsInChildren<Transform>();

			for (int i = 0, imax = transforms.Length; i < imax; ++i)
			{
			}
		}
		else
		{
			// DontRequireReceiver lets a target without a matching method ignore the message
			// instead of logging an error.
			target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
			target.SendMessage(functionName1, gameObject, SendMessageOptions.DontRequireReceiver);
			// This message passes SkillButton as its argument, not the sender.
			target.gameObject.SendMessage(functionName2,SkillButton, SendMessageOptions.DontRequireReceiver);
		}
	}
}
