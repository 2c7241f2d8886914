using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Its states are the UIControllers under its children, named by their GameObject's name. Shown
/// states are stacked, so Back returns to the one below.
/// </summary>
public class UIStatesController : UIController {
	private Stack<UIController> stack = new Stack<UIController>();

	public string current {
		get { return stack.Count > 0 ? stack.Peek().name : null; }
	}

	void Start() {
		if (stack.Count == 0)
			Init();
	}

	List<UIController> GetStates() {
		List<UIController> states = new List<UIController>();
		foreach (Transform child in transform) {
			UIController state = child.GetComponentInChildren<UIController>();
			if (state != null)
				states.Add(state);
		}
		return states;
	}

	// Also run by a Show that comes before Start, so the first state never overrides it.
	void Init() {
		List<UIController> states = GetStates();
		foreach (UIController state in states)
			state.show = false;
		UIController first = states[0];
		first.ViewWillAppear();
		first.show = true;
		first.ViewDidAppear();
		stack.Push(first);
	}

	public void Show(string state) {
		if (stack.Count == 0)
			Init();
		UIController next = GetStates().Find(s => s.name == state);
		next.ViewWillAppear();
		UIController top = stack.Peek();
		top.show = false;
		top.ViewDidDisappear();
		next.show = true;
		next.ViewDidAppear();
		stack.Push(next);
	}

	public void Back() {
		if (stack.Count < 2)
			return;
		UIController top = stack.Pop();
		top.show = false;
		top.ViewDidDisappear();
		UIController below = stack.Peek();
		below.ViewWillAppear();
		below.show = true;
		below.ViewDidAppear();
	}
}
