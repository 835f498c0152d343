/*
 * Installs the resource manager's LoadGameObject as the page system's synchronous UI loader, once,
 * or again whenever that delegate has been cleared.
 */
namespace Client.UIFramework.UI
{
    using Util;

    public class Bind
    {
        public const int ScreenWidth = 1334;
        public const int ScreenHeight = 750;

        private static bool isBind = false;

        public Bind()
        {
        }

        public static void bind()
        {
            if (!isBind || (Page.delegateSyncLoadUI == null))
            {
                isBind = true;
                Page.delegateSyncLoadUI = ResourceMgr.Instance.LoadGameObject;
            }
        }
    }
}
