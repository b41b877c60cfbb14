using UnityEngine.InputSystem;

/// <summary>
/// The game's input actions, map "Player", as the Input System generates them from the actions
/// asset: keyboard bindings for each button, the movement and aim sticks, run and aim triggers.
/// </summary>
public class InputMaster
{
    public PlayerActions Player { get; } = new PlayerActions();

    public void Enable()
    {
        Player.Enable();
    }

    public void Disable()
    {
        Player.Disable();
    }

    public class PlayerActions
    {
        public InputAction ActionButton { get; } = new InputAction("ActionButton", InputActionType.Button, "<Keyboard>/e");
        public InputAction Fire { get; } = new InputAction("Fire", InputActionType.Button, "<Keyboard>/space");
        public InputAction CloseButton { get; } = new InputAction("CloseButton", InputActionType.Button, "<Keyboard>/x");
        public InputAction PauseButton { get; } = new InputAction("PauseButton", InputActionType.Button, "<Keyboard>/escape");
        public InputAction DebugButton { get; } = new InputAction("DebugButton", InputActionType.Button, "<Keyboard>/f1");
        public InputAction ShoulderLeft { get; } = new InputAction("ShoulderLeft", InputActionType.Button, "<Keyboard>/q");
        public InputAction ShoulderRight { get; } = new InputAction("ShoulderRight", InputActionType.Button, "<Keyboard>/r");
        public InputAction MovementUp { get; } = new InputAction("MovementUp", InputActionType.Button, "<Keyboard>/w");
        public InputAction MovementDown { get; } = new InputAction("MovementDown", InputActionType.Button, "<Keyboard>/s");
        public InputAction Movement { get; } = new InputAction("Movement", InputActionType.Value);
        public InputAction Aim { get; } = new InputAction("Aim", InputActionType.Value);
        public InputAction Run { get; } = new InputAction("Run", InputActionType.Button, "<Keyboard>/leftShift");
        public InputAction Aiming { get; } = new InputAction("Aiming", InputActionType.Button, "<Keyboard>/leftCtrl");

        public PlayerActions()
        {
            Movement.AddCompositeBinding("2DVector")
                .With("Up", "<Keyboard>/w").With("Down", "<Keyboard>/s")
                .With("Left", "<Keyboard>/a").With("Right", "<Keyboard>/d");
            Aim.AddCompositeBinding("2DVector")
                .With("Up", "<Keyboard>/i").With("Down", "<Keyboard>/k")
                .With("Left", "<Keyboard>/j").With("Right", "<Keyboard>/l");
        }

        public void Enable()
        {
            foreach (InputAction action in All())
            {
                action.Enable();
            }
        }

        public void Disable()
        {
            foreach (InputAction action in All())
            {
                action.Disable();
            }
        }

        private InputAction[] All()
        {
            return new[] { ActionButton, Fire, CloseButton, PauseButton, DebugButton, ShoulderLeft, ShoulderRight, MovementUp, MovementDown, Movement, Aim, Run, Aiming };
        }
    }
}
