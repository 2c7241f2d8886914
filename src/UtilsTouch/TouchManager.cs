/*
 * Wraps one EasyTouch component so game code can subscribe to tap, long-tap, drag, swipe and twist
 * gestures through its own events, and can create named joysticks. getInstance lazily creates the
 * shared manager. Initialize must run next: it builds the EasyTouch child object, sets the touch
 * field and forwards each static EasyTouch gesture event to the matching instance event. The NGUI
 * camera methods, the layer property and CreateJoystick all depend on that state. Destroy tears it
 * down and clears the shared instance, so the next getInstance returns a new, uninitialized
 * manager.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


namespace UtilsTouch
{
	//前提：1 摇杆动作不会与此处的手势相冲突
	//		2 所有事件处理完成后，最后释放内存

	//触屏管理
	public class TouchManager
	{

		/// <summary>
		/// Shared instance; Destroy resets it to null so a later getInstance builds a fresh one.
		/// </summary>
		private static TouchManager m_instance = null;
		/// <summary>
		/// Keeps Initialize from subscribing twice and lets CreateJoystick refuse to run before
		/// setup.
		/// </summary>
		private bool initialized = false;
		/// <summary>
		/// Parent of every joystick object made by CreateJoystick, so destroying it removes them as
		/// well.
		/// </summary>
		private GameObject m_easyTouchObject = null;
		/// <summary>
		/// Null until Initialize; PickableLayers, getEasyTouch, SetupNGUI, removeNGUI and Destroy
		/// all read it.
		/// </summary>
		private EasyTouch touch;

		//事件响应
		public delegate void TouchEventHandler( Gesture gesture );
		/// <summary>
		/// Each event is raised by the EasyTouch_On_ handler of the same name, with the gesture
		/// passed through unchanged, and stays null while nobody subscribes.
		/// </summary>
		public event TouchEventHandler OnSimpleTap;						//轻点
		public event TouchEventHandler OnLongTap;						//长时间持续点击 
		public event TouchEventHandler OnLongTapStart;
		public event TouchEventHandler OnLongTapEnd;					//长按结束
		public event TouchEventHandler OnDragStart;						//拖动开始
		public event TouchEventHandler OnDrag;							//拖动中
		public event TouchEventHandler OnDragEnd;						//拖动结束
		public event TouchEventHandler OnSwipeStart;					//滑动开始
		public event TouchEventHandler OnSwipe;							//滑动中
		public event TouchEventHandler OnSwipeEnd;						//滑动结束
		public event TouchEventHandler OnTwist;							//双指左右滑动
		public event TouchEventHandler OnTwistEnd;						//双指左右滑动结束

		//EasyTouch碰撞的Layer
		public LayerMask PickableLayers
		{
			// Reads and writes go straight to the EasyTouch component, so both need Initialize
			// first.
			set
			{
				touch.pickableLayers = value;
			}
			get
			{
				return touch.pickableLayers;
			}
		}

		//触屏摇杆
		private Dictionary<string,Joystick> joysticks = new Dictionary<string,Joystick>();

		public TouchManager()
		{

		}

		public EasyTouch getEasyTouch
		{

			get{ 
				return touch; 
			}
		}

		public static TouchManager getInstance
		{
			get{ 
				// Created on first read, and again after Destroy sets it back to null.
				if( m_instance == null )
				{
					m_instance = new TouchManager();	
				}
				return m_instance;
			}
		}
		
		public GameObject eashTouchObject
		{
			get{ return m_easyTouchObject; }
		}

		public void Initialize( GameObject _gameObject )
		{
			// A second call is ignored, even with a different parent, so the handlers are
			// subscribed only once.
			if( !initialized )
			{
				m_easyTouchObject = new GameObject("EasyTouch");
				// The new object follows the given parent, so destroying that parent also destroys
				// the EasyTouch object.
				m_easyTouchObject.transform.parent = _gameObject.transform ;

				touch = m_easyTouchObject.AddComponent<EasyTouch>();
				touch.enabledNGuiMode = true; //只有enabled NGui模式后才能判断 ui和模型的层级问题
				touch.autoSelect = true;

				//注册回调
				EasyTouch.On_SimpleTap += new EasyTouch.SimpleTapHandler(EasyTouch_On_SimpleTap);
				EasyTouch.On_LongTap += new EasyTouch.LongTapHandler(EasyTouch_On_LongTap);
				EasyTouch.On_LongTapStart += new EasyTouch.LongTapStartHandler(EasyTouch_On_LongTapStart);
				EasyTouch.On_LongTapEnd += new EasyTouch.LongTapEndHandler(EasyTouch_On_LongTapEnd);
				EasyTouch.On_DragStart += new EasyTouch.DragStartHandler(EasyTouch_On_DragStart);
				EasyTouch.On_Drag += new EasyTouch.DragHandler(EasyTouch_On_Drag);
				EasyTouch.On_DragEnd += new EasyTouch.DragEndHandler(EasyTouch_On_DragEnd);
				EasyTouch.On_SwipeStart += new EasyTouch.SwipeStartHandler(EasyTouch_On_SwipeStart);
				EasyTouch.On_Swipe += new EasyTouch.SwipeHandler(EasyTouch_On_Swipe);
				EasyTouch.On_SwipeEnd += new EasyTouch.SwipeEndHandler(EasyTouch_On_SwipeEnd);
				EasyTouch.On_Twist += new EasyTouch.TwistHandler(EasyTouch_On_Twist);
				EasyTouch.On_TwistEnd += new EasyTouch.TwistEndHandler(EasyTouch_On_TwistEnd);
				
				// Set only after all twelve subscriptions, which remain attached to the static
				// EasyTouch events until Destroy removes them.
				initialized = true;		
			}
		}


		//设置NGUILayer
		public void SetupNGUI(Camera uiCameras, LayerMask nguiLayers)
		{
			// Layers change only for a new camera: a repeat call with a listed camera leaves
			// nGUILayers unchanged, and each newly added camera replaces the mask set before.
			if (!touch.nGUICameras.Contains(uiCameras))
			{
				touch.nGUICameras.Add(uiCameras);
				touch.nGUILayers = nguiLayers;
			}
		}

		public int EasyTouchLayer
		{
			set
			{
				// Static call on EasyTouch, so unlike the other members it does not need the touch
				// field; there is no getter.
				EasyTouch.SetPickableLayer(value);
			}
		}


		//移除相应的Camera检测UI
		public void removeNGUI(Camera uiCameras)
		{
			// Removing a camera that is not listed does nothing, and nGUILayers is left as it was.
			if (touch.nGUICameras.Contains(uiCameras))
			{
				touch.nGUICameras.Remove(uiCameras);
			}

		}


		//       监听各种事件消息后，分发给具体的动作执行
		//-------------------------------------------------
		void EasyTouch_On_TwistEnd (Gesture gesture)
		{
			// The null check is needed because an event with no subscribers is null, and invoking
			// it would throw; every handler below follows the same pattern.
			if( OnTwistEnd != null )
			{
				OnTwistEnd( gesture );
			}
		}
		
		void EasyTouch_On_Twist (Gesture gesture)
		{
			if( OnTwist != null )
			{
				OnTwist( gesture );
			}
		}
		
		void EasyTouch_On_SwipeEnd (Gesture gesture)
		{
			if( OnSwipeEnd != null )
			{
				OnSwipeEnd( gesture );
			}
		}

		void EasyTouch_On_Swipe (Gesture gesture)
		{
			if( OnSwipe != null )
			{
				OnSwipe( gesture );
			}
		}
		
		void EasyTouch_On_SwipeStart (Gesture gesture)
		{
			if( OnSwipeStart != null )
			{
				OnSwipeStart( gesture );
			}
		}

		void EasyTouch_On_DragEnd (Gesture gesture)
		{
			if( OnDragEnd != null )
			{
				OnDragEnd( gesture );
			}
		}
		
		void EasyTouch_On_Drag (Gesture gesture)
		{
			if( OnDrag != null )
			{
				OnDrag( gesture );
			}
		}
		
		void EasyTouch_On_DragStart (Gesture gesture)
		{
			if( OnDragStart != null )
			{
				OnDragStart( gesture );
			}
		}

		void EasyTouch_On_LongTapEnd (Gesture gesture)
		{
			if( OnLongTapEnd != null )
			{
				OnLongTapEnd( gesture );
			}
		}
		
		void EasyTouch_On_LongTapStart (Gesture gesture)
		{
			if( OnLongTapStart != null )
			{
				OnLongTapStart( gesture );
			}
		}
		
		private void EasyTouch_On_LongTap(Gesture gesture)
		{
			if( OnLongTap != null )
			{
				OnLongTap( gesture );
			}
		}
		
		private void EasyTouch_On_SimpleTap(Gesture gesture)
		{
			if( OnSimpleTap != null )
			{
				OnSimpleTap( gesture );
			}
		}

		public void Destroy()
		{
			// Unity defers Object.Destroy until the end of the frame, so touch can still be reset
			// below; the joystick objects go with it as its children.
			GameObject.Destroy(m_easyTouchObject);

			//取消事件注册
			//---------------------------------------------
			EasyTouch.On_SimpleTap -= new EasyTouch.SimpleTapHandler(EasyTouch_On_SimpleTap);
			// Each removal builds a new delegate, which still matches the subscribed one because
			// delegate equality compares target and method.
			EasyTouch.On_LongTap -= new EasyTouch.LongTapHandler(EasyTouch_On_LongTap);
			EasyTouch.On_LongTapStart -= new EasyTouch.LongTapStartHandler(EasyTouch_On_LongTapStart);
			EasyTouch.On_LongTapEnd -= new EasyTouch.LongTapEndHandler(EasyTouch_On_LongTapEnd);
			EasyTouch.On_DragStart -= new EasyTouch.DragStartHandler(EasyTouch_On_DragStart);
			EasyTouch.On_Drag -= new EasyTouch.DragHandler(EasyTouch_On_Drag);
			EasyTouch.On_DragEnd -= new EasyTouch.DragEndHandler(EasyTouch_On_DragEnd);
			EasyTouch.On_SwipeStart -= new EasyTouch.SwipeStartHandler(EasyTouch_On_SwipeStart);
			EasyTouch.On_Swipe -= new EasyTouch.SwipeHandler(EasyTouch_On_Swipe);
			EasyTouch.On_SwipeEnd -= new EasyTouch.SwipeEndHandler(EasyTouch_On_SwipeEnd);
			EasyTouch.On_Twist -= new EasyTouch.TwistHandler(EasyTouch_On_Twist);
			EasyTouch.On_TwistEnd -= new EasyTouch.TwistEndHandler(EasyTouch_On_TwistEnd);

			foreach (KeyValuePair<string, Joystick> pair in joysticks)
			{
				pair.Value.Destroy();
			}
			
			touch.enabledNGuiMode = false;
			touch.nGUILayers = 0;
			touch.nGUICameras.Clear();
			joysticks.Clear();
			initialized = false;
			// Holders of the old reference keep a torn-down manager, and subscribers to its events
			// are not carried over to the next instance.
			m_instance = null;
		}


		//通过摇杆来移动角色
		public Dictionary<string, Joystick> Joysticks
		{
			get
			{ 
				// Returns the live dictionary, so entries added here skip the name and duplicate
				// checks of CreateJoystick.
				return joysticks; 
			}
		}
		
		public Joystick CreateJoystick(string name)
		{
			// Checks run in this order: a missing setup or an empty name throws, while a duplicate
			// name only logs and returns null, so callers must handle null.
			if ( !initialized)
			{
				throw new InvalidOperationException("Please initialize the input manager first");
			}
			if (string.IsNullOrEmpty(name))
			{
				throw new InvalidOperationException("You must specify a name to create joystick");
			}
			if (joysticks.ContainsKey(name))
			{
				Debug.LogWarning("Cannot create 2 joysticks with the same name:" + name);
				return null;
			}
			
			GameObject go = new GameObject(name);
			EasyJoystick ej = go.AddComponent<EasyJoystick>();
			ej.Interaction = EasyJoystick.InteractionType.DirectAndEvent;
			// Parenting under the EasyTouch object ties the joystick's lifetime to that object,
			// which Destroy removes.
			go.transform.parent = m_easyTouchObject.transform;
			
			Joystick joyInstance = new Joystick(name, ej);
			joysticks[name] = joyInstance;
			
			return joyInstance;
		}
		
		
		//获取摇杆
		public Joystick getJoyStick(string _name)
		{
			// Returns null for an unknown name; a null name makes Dictionary.ContainsKey throw
			// ArgumentNullException.
			if( joysticks.ContainsKey(_name) )
			{
				return joysticks[_name];
			}
			
			return null;
		}


	}
}
