using System;

namespace Core
{
    /// <summary>
    /// An OTP read from an incoming SMS by the platform, handed to the OTP screens.
    /// </summary>
    public class OtpEventargs : EventArgs
    {
        public string Otp { get; set; }
    }
}
