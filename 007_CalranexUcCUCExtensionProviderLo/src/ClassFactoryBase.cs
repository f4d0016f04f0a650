using System;
using System.Runtime.InteropServices;

namespace Calranex.Uc.CUCExtensionProvider.LocalServer
{
    /// <summary>
    /// Base of a class factory that registers itself with COM for one class id. IClassFactory
    /// calls are passed on to virtual_CreateInstance.
    /// </summary>
    public abstract class ClassFactoryBase : IClassFactory
    {
        /// <summary>
        /// Cookie returned by CoRegisterClassObject, used to revoke the registration.
        /// </summary>
        private uint cookie;

        public uint ClassContext { get; set; }

        public Guid ClassId { get; set; }

        public uint Flags { get; set; }

        public void RegisterClassObject()
        {
            Guid clsid = ClassId;
            Marshal.ThrowExceptionForHR(CoRegisterClassObject(ref clsid, this, ClassContext, Flags, out cookie));
        }

        public void RevokeClassObject()
        {
            Marshal.ThrowExceptionForHR(CoRevokeClassObject(cookie));
        }

        public static void ResumeClassObjects()
        {
            Marshal.ThrowExceptionForHR(CoResumeClassObjects());
        }

        public abstract void virtual_CreateInstance(IntPtr pUnkOuter, ref Guid riid, out IntPtr ppvObject);

        #region IClassFactory Members

        public void CreateInstance(IntPtr pUnkOuter, ref Guid riid, out IntPtr ppvObject)
        {
            virtual_CreateInstance(pUnkOuter, ref riid, out ppvObject);
        }

        /// <summary>
        /// The server lives as long as the client that started it, so locks are not counted.
        /// </summary>
        public void LockServer(bool fLock)
        {
        }

        #endregion

        #region ole32

        [DllImport("ole32.dll")]
        private static extern int CoRegisterClassObject(ref Guid rclsid, [MarshalAs(UnmanagedType.IUnknown)] object pUnk, uint dwClsContext, uint flags, out uint lpdwRegister);

        [DllImport("ole32.dll")]
        private static extern int CoRevokeClassObject(uint dwRegister);

        [DllImport("ole32.dll")]
        private static extern int CoResumeClassObjects();

        #endregion
    }
}
