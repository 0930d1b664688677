/*
 * Defines an exception for file cryptography failures that can carry a float error code besides
 * the message and inner exception.
 */
using System;

namespace Lorneno.Utility.Encryption
{
public class FileCryptographyException:
                      ApplicationException {
    public float ErrorCode {
        get {return _fErrorCode;}
    }

    /// <summary>
    /// Write-only and internal, so only code in this assembly can change the code after
    /// construction.
    /// </summary>
    internal float SetErrorCode {
        set {_fErrorCode=value;}
    }

    /// <summary>
    /// Stays 0 unless a constructor taking fErrorCode is used.
    /// </summary>
    private float _fErrorCode;

    public FileCryptographyException()  {
    }

    public FileCryptographyException(string msg):base(msg) {
    }

    public FileCryptographyException(string msg, Exception e):base(msg, e) {
    }

    public FileCryptographyException(string msg, Exception e, float fErrorCode):base(msg, e) {
        SetErrorCode = fErrorCode;
    }

    public FileCryptographyException(string msg, float fErrorCode):base(msg) {
        SetErrorCode = fErrorCode;
    }
}
}
