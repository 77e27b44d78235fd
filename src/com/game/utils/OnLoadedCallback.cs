/*
 * A callback delegate that takes no arguments and returns nothing.
 */
namespace com.game.utils
{
    public delegate void OnLoadedCallback();
}
