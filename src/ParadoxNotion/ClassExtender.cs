/*
 * Small standalone enums naming choices such as alignment, mouse buttons, collision and trigger
 * phases, comparisons, arithmetic operations, play direction and press type.
 */
namespace ParadoxNotion
{
    /// <summary>
    /// Default is the first member and so has value 0; an unassigned Alignment2x2 field reads as
    /// Default.
    /// </summary>
    public enum Alignment2x2 { Default, Left, Right, Top, Bottom }
    public enum ButtonKeys { Left, Right, Middle }
    public enum CollisionTypes { CollisionEnter, CollisionExit, CollisionStay }
    /// <summary>
    /// Failure is 0 and Success is 1, so default(CompactStatus) is Failure.
    /// </summary>
    public enum CompactStatus { Failure, Success }
    /// <summary>
    /// EqualTo is 0, so an unset CompareMethod compares for equality.
    /// </summary>
    public enum CompareMethod { EqualTo, GreaterThan, LessThan, GreaterOrEqualTo, LessOrEqualTo }
    public enum MouseInteractionTypes { MouseEnter, MouseExit, MouseOver }
    public enum MouseClickEvent { MouseDown, MouseUp }
    public enum OperationMethod { Set, Add, Subtract, Multiply, Divide }
    public enum PlayDirections { Forward, Backward, Toggle }
    public enum PressTypes { Down, Up, Pressed }
    public enum TriggerTypes { TriggerEnter, TriggerExit, TriggerStay }
}
