/*
 * Chat kinds with implicit values, Text as 0 up to World as 5.
 */
namespace Model.Vos
{
    public enum ChatType
    {
        Text,
        Emoji,
        Voice,
        TextVoice,
        Interaction,
        World
    }
}
