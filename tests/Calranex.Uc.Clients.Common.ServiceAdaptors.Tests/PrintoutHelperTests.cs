/*
 * Checks how PrintoutHelper hides the secret tail of a client id, both inside a SOAP body and for
 * a bare id, with the client name set to the id's prefix.
 */
using Calranex.Uc.Clients.Common.ServiceAdaptors.Utilities;
using NUnit.Framework;

namespace Calranex.Uc.Clients.Common.ServiceAdaptors.Tests
{
    [TestFixture]
    public class PrintoutHelperTests
    {
        [Test]
        public void SoapPrintoutMasksTheSecretPartOfTheClientId()
        {
            // ClientName is static, so this value persists for any later test that reads it.
            PrintoutHelper.ClientName = "desk";
            string soap = "<s:Body><onError xmlns=\"http://client.device.v2.soap.uc.calranex.com\">"
                + "<sequenceNumber>4</sequenceNumber><clientId>desk-17-9f8e7d</clientId></onError></s:Body>";

            string printed = PrintoutHelper.ParseSoapMessageForSecuredClientId(soap);

            // "desk-17-9f8e7d" prints as "desk-17": the part after the second hyphen is dropped.
            StringAssert.Contains("<clientId>desk-17</clientId>", printed);
            StringAssert.DoesNotContain("9f8e7d", printed);
            Assert.AreEqual("desk-17", PrintoutHelper.PrintSecuredClientId("desk-17-9f8e7d"));
        }
    }
}
