namespace Security.WinTrust {
    using System;


    /// <summary>
    /// Indicates the type of information in the pFile member of the <see cref="WINTRUST_DATA"/> structure.
    /// </summary>
    internal enum WinTrustDataChoice : uint {
        /// <summary>
        /// Catalog to Certificate take 2 to 5 by position, so inserting or reordering members
        /// changes their numbers.
        /// </summary>
        File = 1,
        Catalog,
        Blob,
        Signer,
        Certificate
    }

    /// <summary>
    /// Specifies how the WinVerifyTrust function verifies a file embedded in a catalog file (an embedded signature).
    /// </summary>
    [Flags]
    internal enum WinTrustDataProvFlags : uint {
        /// <summary>
        /// Each flag is a distinct bit and 8 is unused. Flags combine by OR, e.g.
        /// RevocationCheckChainExcludeRoot | DisableMD2andMD4 = 128 + 8192 = 8320.
        /// </summary>
        UseIe4TrustFlag = 1,
        NoIe4ChainFlag = 2,
        NoPolicyUsageFlag = 4,
        RevocationCheckNone = 16,
        RevocationCheckEndCert = 32,
        RevocationCheckChain = 64,
        RevocationCheckChainExcludeRoot = 128,
        SaferFlag = 256,
        HashOnlyFlag = 512,
        UseDefaultOsverCheck = 1024,
        LifetimeSigningFlag = 2048,
        CacheOnlyUrlRetrieval = 4096,
        DisableMD2andMD4 = 8192
    }

    /// <summary>
    /// Specifies how to check for revoked certificates.
    /// </summary>
    internal enum WinTrustDataRevocationChecks : uint {
        /// <summary>
        /// Only 0 and 1 are defined, and a default-initialised field holds 0, which is None.
        /// </summary>
        None = 0,
        WholeChain = 1
    }

    /// <summary>
    /// Specifies a set of actions performed by the WinVerifyTrust function.
    /// </summary>
    internal enum WinTrustDataStateAction : uint {
        /// <summary>
        /// Values come from position: Verify is 1, Close 2, AutoCache 3, AutoCacheFlush 4. Ignore
        /// is 0, so an unset field reads as Ignore.
        /// </summary>
        Ignore = 0,
        Verify,
        Close,
        AutoCache,
        AutoCacheFlush
    }

    /// <summary>
    /// Specifies the user interface (UI) that the WinVerifyTrust function displays to the user. To enable this structure
    /// member, set it to <see cref="All"/> or <see cref="NoBad"/>.
    /// </summary>
    internal enum WinTrustDataUIChoice : uint {
        /// <summary>
        /// No member is 0, so a default-initialised field holds a value outside the named set. None
        /// is 2, NoBad 3, NoGood 4.
        /// </summary>
        All = 1,
        None,
        NoBad,
        NoGood
    }

    /// <summary>
    /// Specifies whether you are verifying a trust provider that is intended to execute code (such as controls, OLE servers, and DLLs)
    /// or a trust provider that is intended to install code (such as .cab files). This member is required. If this member is not set,
    /// an error value is not returned; however, the verification can fail.
    /// </summary>
    internal enum WinTrustDataUIContext : uint {
        /// <summary>
        /// Execute is 0, the value of an unset field.
        /// </summary>
        Execute = 0,
        Install = 1
    }

    /// <summary>
    /// This enumeration indicates the result of the WinVerifyTrust method. <br />
    /// On error, a HRESULT is returned.
    /// </summary>
    internal enum WinVerifyTrustResult : uint {
        /// <summary>
        /// The subject passed all trust provider checks.
        /// </summary>
        Success = 0,

        /// <summary>
        /// The trust provider is not recognized on this system.
        /// </summary>
        ProviderUnknown = 0x800B0001,
        /// <summary>
        /// The trust provider does not support a specified action.
        /// </summary>
        ActionUnknown = 0x800B0002,
        /// <summary>
        /// The trust provider does not support a specified form. For example, for PKCS 7, this value indicates that the trust provider does not support the form specified in pSIPClientData.
        /// </summary>
        SubjectFormUnknown = 0x800B0003,
        /// <summary>
        /// The subject failed the specified verification action.
        /// </summary>
        SubjectNotTrusted = 0x800B0004,

        // trust errors
        /// <summary>
        /// No signature was present in the subject.
        /// </summary>
        FileNotSigned = 0x800B0100,
        /// <summary>
        /// The signer is untrusted.
        /// </summary>
        SubjectExplicitlyDistrusted = 0x800B0111,
        /// <summary>
        /// The signature is present, but invalid.
        /// </summary>
        SignatureOrFileCorrupt = 0x80096010,
        /// <summary>
        /// The certificate used for authentication by the underlying security provider is not current.
        /// </summary>
        SubjectCertExpired = 0x800B0101,
        /// <summary>
        /// The certificate chain for a certificate was revoked while checking with the default selection of WTD_REVOKE_WHOLECHAIN.
        /// </summary>
        SubjectCertificateRevoked = 0x800B010C,
        /// <summary>
        /// A certification chain processed correctly, but one of the root certificates is not trusted by the policy provider.
        /// </summary>
        UntrustedRoot = 0x800B0109
    }
}
