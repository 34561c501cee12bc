/*
 * Declares an empty internal class GAME_DEFINE with no members.
 */
namespace game
{
    class GAME_DEFINE
    {
    }
}
