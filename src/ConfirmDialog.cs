/*
 * Shows a single tagged, reused confirmation panel with a main message and two optional tips, and
 * reports the user's choice through events. The static Show fills the texts and asks the root
 * states controller to display the panel under its tag. Each button click calls Close, which
 * raises onClosed and then steps the controller back. The button's own event is raised after that.
 */
using System;
using UnityEngine;

public class ConfirmDialog : UIController
{

    private const string TAG = "ConfirmDialog";


    public event Action<ConfirmDialog,bool> onClosed;
    public event Action<ConfirmDialog,bool> onSure;
    public event Action<ConfirmDialog,bool> onCancel;

    public UIButton confirmButton;
    public UIButton cancelButton;

    public UIText dialogText;

    public UIText confirmButtonTip;
    public UIText cancelButtonTip;
    public UIText dialogTipOne;
    public UIText dialogTipTwo;


    /// <summary>
    /// Returns null when no object carries the tag. Otherwise the same instance is reused, so
    /// calling again overwrites the texts of an already open dialog.
    /// </summary>
    public static  ConfirmDialog Show(string text,string tipOne="",string tipTwo="")
    {
        GameObject go = GameObject.FindWithTag(TAG);
        if(go != null)
        {
           ConfirmDialog dialog= go.GetComponent<ConfirmDialog>();
            dialog.dialogText.text = text;
            if (!string.IsNullOrEmpty(tipOne))
            {
                dialog.dialogTipOne.enabled = true;
                dialog.dialogTipOne.text = tipOne;
            }
           
            else
            {
                // An empty tip clears the text but leaves the enabled flag as the previous call
                // set it.
                dialog.dialogTipOne.text = tipOne;
            }
            if (!string.IsNullOrEmpty(tipTwo))
            {
                dialog.dialogTipTwo.enabled = true;
                dialog.dialogTipTwo.text = tipTwo;
            }
            else
            {
                dialog.dialogTipTwo.text = tipTwo;
            }
            dialog.Show();
            return dialog;
        }
        return null;
    }

	// Use this for initialization
	void Start () {
        confirmButton.onClicked += OnConfirmButtonClicked;
        cancelButton.onClicked += OnCancelButtonClicked;
	}

    void OnCancelButtonClicked(UIButton button)
    {
        this.Close(false);

		if (onSure != null) {
			onSure (this, true);
		}
			
    }

    void OnConfirmButtonClicked(UIButton button)
    {
        this.Close(true);

        if (onCancel != null)
        {
            onCancel(this, true);
        }
    }

    public void Show()
    {
        // rootControler must be a UIStatesController; otherwise the as cast yields null and the
        // call throws.
        UIStatesController controller = rootControler as UIStatesController;
        controller.Show(TAG);
    }

    public void Close(bool confirmed)
    {

        // The confirm button passes true, the cancel button false. Listeners run before Back().
        if (onClosed != null)
        {
            onClosed(this, confirmed);
        }

        //使用Back()方法,关闭当前界面
        UIStatesController controller = rootControler as UIStatesController;
        controller.Back();
    }

}
