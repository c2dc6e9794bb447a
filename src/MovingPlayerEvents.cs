using UnityEngine;

public class MovingPlayerEvents : MonoBehaviour
{
    public FPSRigidBodyWalker ref_FPSRigidBodyWalker;

    public float minX;
    public float maxX;
    public float minY;
    public float maxY;

    /// <summary>
    /// The events are static, so each subscription needs a matching removal, or the handler
    /// outlives this component.
    /// </summary>
    void OnEnable()
    {
        // Especifica cuales son las funciones a ejecutar cuando el Joystick se mueve
        // y cuando el joystick deja de moverse
        EasyJoystick.On_JoystickMove += On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
    }


    void OnDisable()
    {
        // Quita la funcion del evento del Joystick
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }


    /// <summary>
    /// Removing a handler that is already removed does nothing, so repeating it here is harmless.
    /// </summary>
    void OnDestroy()
    {
        // Quita la funcion del evento del Joystick
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }

    // Funciones
    void On_JoystickMoveEnd(MovingJoystick move)
    {
        if (move.joystickName == "MovingPlayer")
        {
        }
    }

    void On_JoystickMove(MovingJoystick move)
    {
        // All joysticks share these static events, so only this name is handled.
        if (move.joystickName == "MovingPlayer")
        {
            // Revisar componente Y del joystick
            if (move.joystickAxis.y > minY)
            {
            }
            else if (move.joystickAxis.y < -minY)
            {
            }

            // Revisar componente X del joystick
            if (move.joystickAxis.x > minX)
            {
            }
            else if (move.joystickAxis.x < -minX)
            {
            }
        }
    }
}
