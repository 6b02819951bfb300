/*
 * Read access to certificate extensions: fetch an extension value as an octet string by OID, in
 * string or DerObjectIdentifier form, and list the critical and non-critical OID sets.
 */
using System;
using System.Collections.Generic;

using Org.BouncyCastle.Utilities.Collections;
using Org.BouncyCastle.Asn1;

namespace Org.BouncyCastle.X509
{
    public interface IX509Extension
    {
        [Obsolete("Use version taking a DerObjectIdentifier instead")]
        Asn1OctetString GetExtensionValue(string oid);

        Asn1OctetString GetExtensionValue(DerObjectIdentifier oid);

        ISet GetCriticalExtensionOids();
        ISet GetNonCriticalExtensionOids();
    }
}
