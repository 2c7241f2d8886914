/*
 * Wraps one EasyJoystick component. The constructor fills in default textures and layout, then
 * subscribes to EasyJoystick's static movement and tap events, and each handler forwards an event
 * only when its joystick name equals this wrapper's Name. Most properties read and write straight
 * through to the component, so the wrapper holds no settings of its own besides Name. Destroy must
 * be called to undo the subscriptions and remove the component's game object.
 */
using UnityEngine;

namespace UtilsTouch {
    public class Joystick {
        /// <summary>
        /// degree is filled from Axis2Angle(true) on the moving joystick, while axis and value come
        /// from its joystickAxis and joystickValue fields.
        /// </summary>
        public delegate void JoystickMoveEventHandler ( float degree, Vector2 axis, Vector2 value );

        public event JoystickMoveEventHandler OnJoystickMoveStart;
        public event JoystickMoveEventHandler OnJoystickMove;
        public event JoystickMoveEventHandler OnJoystickMoveEnd;
        public event JoystickMoveEventHandler OnJoystickTap;
        public event JoystickMoveEventHandler OnJoystickDoubleTap;

        private EasyJoystick joystick;

        public bool Enable {
            get { return joystick.enable;}
            set { joystick.enable = value; }
        }

        public bool Activated {
            get { return joystick.isActivated;}
            set { joystick.isActivated = value; }
        }

        public bool EnableXAxis {
            get { return joystick.enableXaxis;}
            set { joystick.enableXaxis = value; }
        }

        public bool EnableYAxis {
            get { return joystick.enableYaxis;} set { joystick.enableYaxis = value; }
        }

        /// <summary>
        /// Name is the only filter for incoming events: wrappers sharing a name all react to the
        /// same joystick, and renaming after construction changes which joystick's events are
        /// forwarded.
        /// </summary>
        public string Name { get; set; }

        public Vector2 Axis { get { return joystick.JoystickAxis; } }
        public Vector2 Value { get { return joystick.JoystickValue; } }

        public Vector2 Speed {
            get { return joystick.speed; }
            set { joystick.speed = value; }
        }

        public bool DynamicJoystick {
            get { return joystick.DynamicJoystick; } set { joystick.DynamicJoystick = value; }
        }

        public EasyJoystick.DynamicArea DynamicArea {
            get { return joystick.area; } set { joystick.area = value; }
        }

        public EasyJoystick.JoystickAnchor Anchor {
            get { return joystick.JoyAnchor; } set { joystick.JoyAnchor = value; }
        }

        public Vector2 PositionOffset {
            get { return joystick.JoystickPositionOffset; }
            set { joystick.JoystickPositionOffset = value; }
        }

        public bool ShowArea {
            get { return joystick.showZone; }
            set { joystick.showZone = value; }
        }

        /// <summary>
        /// ej must be non-null. A missing texture is replaced from Resources together with its
        /// matching size, while a texture already assigned keeps the component's existing
        /// ZoneRadius, TouchSize and offset.
        /// </summary>
        public Joystick(string name, EasyJoystick ej) {
            joystick = ej;
            if( ej.areaTexture == null ) {
                ej.areaTexture = (Texture)Resources.Load("RadialJoy_Area");
                ej.ZoneRadius = 109;
            }

            if( ej.touchTexture == null ) {
                ej.touchTexture = (Texture)Resources.Load("RadialJoy_Touch");
                ej.TouchSize = 49;
                ej.JoystickPositionOffset = new Vector2(-40, 40);
            }

            if( ej.deadTexture == null ) {
                ej.deadTexture = (Texture)Resources.Load("RadialJoy_Dead");
            }

            Name = name;

            VirtualScreen.ComputeVirtualScreen();
            // These two run after the texture setup and overwrite whatever area and anchor the
            // component already had.
            DynamicArea = EasyJoystick.DynamicArea.Left;
            Anchor = EasyJoystick.JoystickAnchor.LowerLeft;

            // The events are static, so this wrapper hears every EasyJoystick instance, which is
            // why each handler checks the name. The static event also holds a reference to this
            // wrapper until Destroy removes it.
            EasyJoystick.On_JoystickMove += EasyJoystick_On_JoystickMove;
            EasyJoystick.On_JoystickMoveStart += EasyJoystick_On_JoystickMoveStart;
            EasyJoystick.On_JoystickMoveEnd += EasyJoystick_On_JoystickMoveEnd;
            EasyJoystick.On_JoystickTap += EasyJoystick_On_JoystickTap;
            EasyJoystick.On_JoystickDoubleTap += EasyJoystick_On_JoystickDoubleTap;
        }

        private void EasyJoystick_On_JoystickDoubleTap(MovingJoystick move ) {
            // Events from other joysticks are dropped silently, as are ones for this joystick when
            // nobody subscribes to OnJoystickDoubleTap.
            if( move.joystickName == Name ) {
                if( OnJoystickDoubleTap != null ) {
                    OnJoystickDoubleTap( move.Axis2Angle(true), move.joystickAxis, move.joystickValue );
                }
            }
        }

        private void EasyJoystick_On_JoystickTap(MovingJoystick move ) {
            if( move.joystickName == Name ) {
                if( OnJoystickTap != null ) {
                    OnJoystickTap( move.Axis2Angle(true), move.joystickAxis, move.joystickValue );
                }
            }
        }

        private void EasyJoystick_On_JoystickMoveEnd( MovingJoystick move ) {
            if( move.joystickName == Name ) {
                if( OnJoystickMoveEnd != null ) {
                    OnJoystickMoveEnd(move.Axis2Angle(true), move.joystickAxis, move.joystickValue);
                }
            }
        }

        private void EasyJoystick_On_JoystickMoveStart( MovingJoystick move ) {
            if( move.joystickName == Name ) {
                if( OnJoystickMoveStart != null ) {
                    OnJoystickMoveStart( move.Axis2Angle(true), move.joystickAxis, move.joystickValue );
                }
            }
        }

        private void EasyJoystick_On_JoystickMove( MovingJoystick move ) {
            if( move.joystickName == Name ) {
                if( OnJoystickMove != null ) {
                    OnJoystickMove( move.Axis2Angle(true), move.joystickAxis, move.joystickValue );
                }
            }
        }

        /// <summary>
        /// Unsubscribes the same five handlers the constructor added; calling it twice is harmless
        /// for the events, since removing a handler that is not present does nothing.
        /// </summary>
        public void Destroy() {
            EasyJoystick.On_JoystickMove -= EasyJoystick_On_JoystickMove;
            EasyJoystick.On_JoystickMoveStart -= EasyJoystick_On_JoystickMoveStart;
            EasyJoystick.On_JoystickMoveEnd -= EasyJoystick_On_JoystickMoveEnd;
            EasyJoystick.On_JoystickTap -= EasyJoystick_On_JoystickTap;
            EasyJoystick.On_JoystickDoubleTap -= EasyJoystick_On_JoystickDoubleTap;
            // The game object is destroyed only when the component reference tests true.
            if(joystick) {
                Object.Destroy( joystick.gameObject );
            }
        }
    }
}
