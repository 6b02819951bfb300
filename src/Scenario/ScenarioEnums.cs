/*
 * Enums for scenario playback: fade direction, actor emotion, shake axis, actor position, colour,
 * chapter type, disappear effect, mode and speaker type.
 */
namespace Scenario
{
    enum eFade
    {
        In,
        Out,
    }

    public enum eActorEmotion
    {
        /// <summary>
        /// non is set to -1, so standing gets 0 and is the value of an unset eActorEmotion.
        /// </summary>
        non = -1,
        standing,
        smile,
        happiness,
        anger,
        pudency,
        embarrassment,
        worry,
    }

    public enum eActorShakeDir
    {
        random,
        X,
        Y,
    }

    public enum eActorPosition
    {
        Non,

        Left,
        Center,
        Right,

        Situation,
        Exit,
        NarationScroll,
        Naration_Box,
        /// <summary>
        /// none and left are aliases holding the same values as Non and Left, so either spelling
        /// names the same position.
        /// </summary>
        none = Non,
        left = Left,
    }

    public enum eColorType
    {
        black,
        white,
    }

    public enum eChapterType
    {
        name,
        normal,
    }

    public enum eDisappear
    {
        normal,
        slow,
        circle,
    }

    public enum eMode
    {
        main,
        sub,
        Scenario,
    }

    enum eSayType
    {
        Naration,
        Actor,
    }
}
