// Stand-in for the Unity Input System package (UnityEngine.InputSystem): actions bound to
// keyboard keys, read from the keys the host holds this frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    /// <summary>
    /// Actions here read only keyboard keys through Input.GetKey, on each frame the host calls
    /// Read; composite up, down, left and right parts give a normalized Vector2, and plain bindings
    /// give right or zero.
    /// </summary>
    public enum InputActionType { Value, Button }

    public class InputAction
    {
        internal static readonly List<InputAction> enabledActions = new List<InputAction>();
        readonly List<KeyCode> keys = new List<KeyCode>();
        readonly Dictionary<string, List<KeyCode>> parts = new Dictionary<string, List<KeyCode>>();
        Vector2 value;
        int triggeredFrame = -1;

        public InputActionType type { get; }
        public bool enabled { get; private set; }
        public event Action<CallbackContext> performed;

        public InputAction(string name = null, InputActionType type = InputActionType.Value, string binding = null)
        {
            this.type = type;
            if (binding != null) AddBinding(binding);
        }

        public InputAction AddBinding(string path) { keys.Add(KeyOf(path)); return this; }
        public CompositeSyntax AddCompositeBinding(string composite) => new CompositeSyntax(this);

        public struct CompositeSyntax
        {
            readonly InputAction action;
            internal CompositeSyntax(InputAction action) { this.action = action; }
            public CompositeSyntax With(string part, string path)
            {
                if (!action.parts.TryGetValue(part.ToLowerInvariant(), out var list)) action.parts[part.ToLowerInvariant()] = list = new List<KeyCode>();
                list.Add(KeyOf(path));
                return this;
            }
        }

        /// <summary>"&lt;Keyboard&gt;/e" names KeyCode.E; "leftCtrl" names LeftControl.</summary>
        static KeyCode KeyOf(string path)
        {
            string control = path.Substring(path.LastIndexOf('/') + 1);
            if (control == "leftCtrl") return KeyCode.LeftControl;
            return (KeyCode)Enum.Parse(typeof(KeyCode), control, true);
        }

        public bool triggered => enabled && triggeredFrame == Time.frameCount;

        public TValue ReadValue<TValue>() where TValue : struct
        {
            // A float read gives the vector's magnitude in this stub, while the Input System
            // throws when the requested type differs from the action's value type.
            object v = typeof(TValue) == typeof(float) ? value.magnitude : (object)value;
            return (TValue)v;
        }

        public void Enable() { if (!enabled) { enabled = true; enabledActions.Add(this); } }
        public void Disable() { enabled = false; enabledActions.Remove(this); value = Vector2.zero; }

        bool Held(string part) => parts.TryGetValue(part, out var list) && list.Exists(Input.GetKey);

        /// <summary>Reads this frame's keys; a press, or a change to a nonzero value, performs the action.</summary>
        internal void Read()
        {
            Vector2 old = value;
            if (parts.Count > 0)
                value = new Vector2((Held("right") ? 1 : 0) - (Held("left") ? 1 : 0), (Held("up") ? 1 : 0) - (Held("down") ? 1 : 0)).normalized;
            else
                value = keys.Exists(Input.GetKey) ? Vector2.right : Vector2.zero;
            bool performs = type == InputActionType.Button ? old == Vector2.zero && value != Vector2.zero : value != old && value != Vector2.zero;
            if (performs)
            {
                triggeredFrame = Time.frameCount;
                performed?.Invoke(new CallbackContext());
            }
        }

        public struct CallbackContext { }
    }
}
