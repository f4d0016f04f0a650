/*
 * Checks which COM interface the provider's class factory hands back for each interface id,
 * without running either constructor. SetUp builds both objects uninitialized and fills the
 * factory's private fields by reflection. Each test then compares the pointer from CreateInstance
 * with Marshal.GetComInterfaceForObject on the same provider.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using ICUCExtensionProviderLib;
using NUnit.Framework;

namespace Calranex.Uc.CUCExtensionProvider.LocalServer.Tests
{
    /// <summary>
    /// The factory's constructor builds a CUCExtensionProvider, whose constructor reaches the WPF
    /// ServicesClient. Mono has no WPF, so both objects are made without their constructors and the
    /// factory is handed the provider it would have built.
    /// </summary>
    [TestFixture]
    public class ClassFactoryTests
    {
        private object provider;
        private IClassFactory factory;

        [SetUp]
        public void SetUp()
        {
            // GetUninitializedObject runs no constructor, so every field of the provider keeps its
            // default value.
            provider = FormatterServices.GetUninitializedObject(typeof(CUCExtensionProvider));
            // Its finalizer logs through the client functions, which were never set.
            GC.SuppressFinalize(provider);

            Type factoryType = typeof(ClassFactoryBase).Assembly.GetType("Calranex.Uc.CUCExtensionProvider.LocalServer.CUCExtensionProviderClassFactory");
            factory = (IClassFactory)FormatterServices.GetUninitializedObject(factoryType);
            // Both private fields are set by name, so if either field is renamed, GetField returns
            // null and SetUp throws.
            factoryType.GetField("server", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(factory, new CUCExtensionProviderLocalServer(null));
            factoryType.GetField("cucExtensionProvider", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(factory, provider);
        }

        [Test]
        public void EachInterfaceIdGetsTheProviderThroughThatInterface()
        {
            AssertAnswer(typeof(IIMAndPresence).GUID, typeof(IIMAndPresence));
            AssertAnswer(typeof(IProviderManagement).GUID, typeof(IProviderManagement));
            AssertAnswer(typeof(IPhone).GUID, typeof(IPhone));
            AssertAnswer(typeof(IEventListenerManager).GUID, typeof(IEventListenerManager));
            AssertAnswer(typeof(ILog).GUID, typeof(ILog));
            // IUnknown and IDispatch get the ILog interface.
            AssertAnswer(CUCExtensionProviderLocalServer.IID_IUnknown, typeof(ILog));
            AssertAnswer(CUCExtensionProviderLocalServer.IID_IDispatch, typeof(ILog));
        }

        [Test]
        public void OtherInterfaceIdIsRefusedWithNoInterface()
        {
            Guid riid = typeof(IContact).GUID;
            IntPtr ppv;

            COMException e = Assert.Throws<COMException>(() => factory.CreateInstance(IntPtr.Zero, ref riid, out ppv));
            // 0x80004002 is the COM HRESULT E_NOINTERFACE. The literal is above int.MaxValue, so
            // unchecked is needed to cast it to the negative int that ErrorCode holds.
            Assert.AreEqual(unchecked((int)0x80004002), e.ErrorCode);
        }

        private void AssertAnswer(Guid riid, Type expected)
        {
            IntPtr ppv;
            // Both pointers hold a reference, so the finally block releases them even when the
            // assertion fails. The riid text names the interface id that failed.
            factory.CreateInstance(IntPtr.Zero, ref riid, out ppv);
            IntPtr wanted = Marshal.GetComInterfaceForObject(provider, expected);
            try
            {
                Assert.AreEqual(wanted, ppv, riid.ToString());
            }
            finally
            {
                Marshal.Release(ppv);
                Marshal.Release(wanted);
            }
        }
    }
}
