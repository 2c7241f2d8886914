/*
 * Null-tolerant invocation helpers for Action and Func delegates of up to four arguments. Each
 * overload calls the delegate only when it is non-null, so callers can raise an event without
 * checking for subscribers first.
 */
using System;

namespace GameUtils {
    public static class EventsExtension {
        /// <summary>
        /// Because the delegate arrives as a parameter, the null test and the call use the same
        /// reference even if the source field is reassigned between them.
        /// </summary>
        public static void SafeInvoke( this Action evt ) {
            if( evt != null ) {
                evt();
            }
        }

        public static void SafeInvoke<T>( this Action<T> evt, T arg )
        {
            if( evt != null )
            {
                evt(arg);
            }
        }

        public static void SafeInvoke<T, T2>( this Action<T, T2> evt, T arg, T2 arg2 ) {
            if( evt != null ) {
                evt( arg, arg2 );
            }
        }

		public static void SafeInvoke<T, T2, T3>( this Action<T, T2, T3> evt, T arg, T2 arg2, T3 arg3 ) {
            if( evt != null ) {
                evt( arg, arg2, arg3);
            }
        }

        public static void SafeInvoke<T, T2, T3, T4>( this Action<T, T2, T3, T4> evt, T arg, T2 arg2, T3 arg3, T4 arg4 ) {
            if( evt != null ) {
                evt( arg, arg2, arg3, arg4 );
            }
        }

        /// <summary>
        /// With no delegate the result is default(T), e.g. 0 for int, false for bool and null for a
        /// reference type, so a caller cannot tell "no handler" from a handler returning that
        /// value.
        /// </summary>
        public static T SafeInvoke<T>( this Func<T> evt ) {
            if( evt != null ) {
                return evt();
            }
            return default(T);
        }

        /// <summary>
        /// The last type parameter is the return type; for a multicast delegate the value returned
        /// is that of the last handler invoked.
        /// </summary>
        public static T2 SafeInvoke<T, T2>( this Func<T, T2> evt, T arg ) {
            if( evt != null ) {
                return evt( arg );
            }
            return default(T2);
        }

        public static T3 SafeInvoke<T, T2, T3>( this Func<T, T2, T3> evt, T arg, T2 arg2) {
            if( evt != null ) {
                return evt( arg, arg2 );
            }
            return default(T3);
        }

        public static T4 SafeInvoke<T, T2, T3, T4>( this Func<T, T2, T3, T4> evt, T arg, T2 arg2, T3 arg3 ) {
            if( evt != null ) {
                return evt( arg, arg2, arg3 );
            }
            return default(T4);
        }

        public static T5 SafeInvoke<T, T2, T3, T4, T5>( this Func<T, T2, T3, T4, T5> evt, T arg, T2 arg2,
                                                       T3 arg3, T4 arg4) {
            if( evt != null ) {
                return evt( arg, arg2, arg3, arg4 );
            }
            return default(T5);
        }
    }
}
