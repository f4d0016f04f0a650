/*
 * Checks conversions between the client's credential and server-address types and the system
 * service adaptor types. It covers service mapping in both directions, dropping of passwords from
 * the core, null input, and rejection of undefined server types.
 */
using System;
using System.Linq;
using NUnit.Framework;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Adaptor = Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Tests
{
    /// <summary>
    /// Credentials and server addresses as sign-in sends them to the core (008's system service types).
    /// </summary>
    [TestFixture]
    public class AdaptorConversionTests
    {
        [Test]
        public void CredentialsAreSentWithTheAdaptorService()
        {
            // One Credentials object is built per listed service, each carrying the same user name
            // and password.
            Credentials[] credentials = Credentials.CreateMultipleFromSingleCredentials(
                new[] { AuthenticatingService.Cucm, AuthenticatingService.MeetingPlace }, "jdoe", "s3cret");

            Adaptor.Credentials[] sent = Credentials.Convert(credentials);

            // MeetingPlace is sent as WEBCONF, while Cucm maps to CUCM.
            Assert.AreEqual(new[] { Adaptor.AuthenticatingService.CUCM, Adaptor.AuthenticatingService.WEBCONF },
                sent.Select(c => c.authenticatingService).ToArray());
            Assert.That(sent.All(c => c.username == "jdoe" && c.password == "s3cret"));
        }

        [Test]
        public void CredentialsFromTheCoreKeepUserAndServiceButNoPassword()
        {
            var fromCore = new[]
            {
                new Adaptor.ServiceCredentials { authenticatingService = Adaptor.AuthenticatingService.LDAP,
                    usernameData = new Adaptor.UsernameData { username = "jdoe" } },
                new Adaptor.ServiceCredentials { authenticatingService = Adaptor.AuthenticatingService.VOICEMAIL },
            };

            // The core's credentials carry the user name inside usernameData, and the second entry
            // has none at all.
            Credentials[] credentials = Credentials.Convert(fromCore);

            Assert.AreEqual(AuthenticatingService.Ldap, credentials[0].AuthenticatingService);
            Assert.AreEqual("jdoe", credentials[0].UserName);
            Assert.IsNull(credentials[0].Password);
            Assert.AreEqual(AuthenticatingService.Voicemail, credentials[1].AuthenticatingService);
            // A missing usernameData gives a null user name rather than an exception.
            Assert.IsNull(credentials[1].UserName);
            // Null input converts to an empty array, not null.
            Assert.AreEqual(0, Credentials.Convert((Adaptor.ServiceCredentials[])null).Length);
        }

        [Test]
        public void EveryAdaptorServiceAndServerTypeRoundTrips()
        {
            // Every adaptor enum value must survive adaptor to client to adaptor, so adding an
            // enum member without a mapping fails here.
            foreach (Adaptor.AuthenticatingService service in Enum.GetValues(typeof(Adaptor.AuthenticatingService)))
            {
                Assert.AreEqual(service, Credentials.Convert(Credentials.Convert(service)), service.ToString());
            }
            foreach (Adaptor.ServerType type in Enum.GetValues(typeof(Adaptor.ServerType)))
            {
                // Each server type is wrapped through the adaptor-type constructor and converted
                // back, so both directions are covered.
                var address = new ServerAddress(new Adaptor.ServerAddressType { address = "cucm1.example.test", serverType = type });
                Adaptor.ServerAddressType sent = ServerAddress.Convert(new[] { address })[0];
                Assert.AreEqual(type, sent.serverType, type.ToString());
                Assert.AreEqual("cucm1.example.test", sent.address);
            }
        }

        [Test]
        public void WebConferenceServerIsSentAsWebConf()
        {
            Adaptor.ServerAddressType sent = ServerAddress.Convert(new[] { new ServerAddress("meet.example.test", ServerType.MeetingPlace) })[0];

            Assert.AreEqual(Adaptor.ServerType.WEBCONF, sent.serverType);
            // Zero is not a defined ServerType member, so conversion throws ArgumentException
            // instead of sending a default.
            Assert.Throws<ArgumentException>(() => ServerAddress.Convert(new[] { new ServerAddress("x", (ServerType)0) }));
        }
    }
}
