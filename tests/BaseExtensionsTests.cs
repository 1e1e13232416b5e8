/*
 * Checks that MenuItemStatus.Call raises OnCallMenuItem with the status itself as sender and the
 * call's argument as UserObject, and that Define.VIEWER_TITLE reads "Logging Data Viewer" while a
 * BaseForm subclass exists.
 */
using BaseExtensions;
using Xunit;

namespace GLViewer.Tests
{
    public class BaseExtensionsTests
    {
        class Window : BaseForm { }

        [Fact]
        public void MenuItemCallReachesTheWindowWithItsArgument()
        {
            var status = new MenuItemStatus();
            object got = null;
            object from = null;
            status.OnCallMenuItem += (s, e) => { from = s; got = e.UserObject; };
            status.Call(3);
            Assert.Same(status, from);
            Assert.Equal(3, got);
        }

        [Fact]
        public void BaseFormSetsTheViewerTitleFromItsResources()
        {
            using (new Window())
            {
                Assert.Equal("Logging Data Viewer", BaseExtensions.Common.Define.VIEWER_TITLE);
            }
        }
    }
}
