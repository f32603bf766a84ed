using System;
/// <summary>
/// DirectX-specific exceptions.
/// </summary>
namespace Microsoft.Samples.DirectX.UtilityToolkit
{

    /// <summary>
    /// Base class for ApplicationException-derived DirectX Exceptions
    /// </summary>
    public class DirectXSampleException : ApplicationException
    {
        /// <summary>
        /// Deriving from ApplicationException means a handler for ApplicationException also catches
        /// every exception in this file.
        /// </summary>
        public DirectXSampleException(string message)
            : base(message)
        {
        } // constructor

        /// <summary>
        /// Keeps the original failure as InnerException so the cause survives the fixed message.
        /// </summary>
        public DirectXSampleException(string message, Exception inner)
            : base(message, inner)
        {
        } // constructor
    } // class DirectXSampleException


    /// <summary>
    /// Thrown when Direct3D itself cannot be initialized. As with every exception below, the
    /// message is fixed, and callers only choose whether to attach the cause.
    /// </summary>
    public class NoDirect3DException : DirectXSampleException
    {
        public NoDirect3DException()
            : base("Could not initialize Direct3D. You may want to check that the latest version of DirectX is correctly installed on your system.")
        {
        } // constructor

        public NoDirect3DException(Exception inner)
            : base("Could not initialize Direct3D. You may want to check that the latest version of DirectX is correctly installed on your system.", inner)
        {
        } // constructor
    } // class NoDirect3DException


    /// <summary>
    /// Thrown when no compatible DirectX devices exist
    /// </summary>
    public class NoCompatibleDevicesException : DirectXSampleException
    {
        /// <summary>
        /// Both constructors share one message; the overload taking inner only adds the cause.
        /// </summary>
        public NoCompatibleDevicesException()
            : base("Could not find any compatible Direct3D devices.")
        {
        }

        public NoCompatibleDevicesException(Exception inner)
            : base("Could not find any compatible Direct3D devices.", inner)
        {
        }
    }


    /// <summary>
    /// Thrown when media cound not be found
    /// </summary>
    public class MediaNotFoundException : DirectXSampleException
    {
        public MediaNotFoundException()
            : base("Could not find required media. Ensure that the DirectX SDK is correctly installed.") { }

        public MediaNotFoundException(Exception inner)
            : base("Could not find required media. Ensure that the DirectX SDK is correctly installed.", inner) { }
    } // class MediaNotFoundException


    /// <summary>
    /// Thrown when CreateDevice() fails
    /// </summary>
    public class CreatingDeviceException : DirectXSampleException
    {
        /// <summary>
        /// The inner overload lets the device failure itself be kept alongside this fixed message.
        /// </summary>
        public CreatingDeviceException()
            : base("Failed creating the Direct3D device.")
        {
        }

        public CreatingDeviceException(Exception inner)
            : base("Failed creating the Direct3D device.", inner)
        {
        }
    } // class CreatingDeviceException
    

    /// <summary>
    /// Thrown when Reset() fails
    /// </summary>
    public class ResettingDeviceException : DirectXSampleException
    {
        public ResettingDeviceException()
            : base("Failed resetting the Direct3D device.")
        {
        }

        public ResettingDeviceException(Exception inner)
            : base("Failed resetting the Direct3D device.", inner)
        {
        }
    } // class ResettingDeviceException


    /// <summary>
    /// Thrown when creating device objects failed
    /// </summary>
    public class CreatingDeviceObjectsException : DirectXSampleException
    {
        public CreatingDeviceObjectsException()
            : base("Failed creating Direct3D device objects.")
        {
        }

        public CreatingDeviceObjectsException(Exception inner)
            : base("Failed creating Direct3D device objects.", inner)
        {
        }
    } // class CreatingDeviceObjectsException


    /// <summary>
    /// Thrown when resetting device objects failed
    /// </summary>
    public class ResettingDeviceObjectsException : DirectXSampleException
    {
        public ResettingDeviceObjectsException()
            : base("Failed resetting Direct3D device objects.")
        {
        }

        public ResettingDeviceObjectsException(Exception inner)
            : base("Failed resetting Direct3D device objects.", inner)
        {
        }
    } // class ResettingDeviceObjectsException
} // namespace Microsoft.Samples.DirectX.UtilityToolkit
