// Part of the SQL Server stand-in (see ../Contract.cs): encryption, as SQL Server offers it. The server's certificate
// (the .pfx that the setting "Certificate" names; else ~/.config/SqlServer/SqlServer.pfx, made self-signed for 127.0.0.1
// at the first start) is added to the current user's trusted roots in Mono's store, where the clients on this machine
// look for it. The TLS handshake travels inside pre-login packets; after it the stream is TLS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Mono.Security.X509;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using X509Certificate = Org.BouncyCastle.X509.X509Certificate;

namespace SqlServer.Tds
{
    internal static class Tls
    {
        public const byte EncryptOff = 0, EncryptOn = 1, EncryptNotSupported = 2, EncryptRequired = 3;

        private static X509Certificate2 certificate;

        /// <summary>Loads the certificate (making it first where there is none) and trusts it for the current user.</summary>
        public static void Prepare(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                // One certificate for this host, which all the stand-ins that this user starts share.
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SqlServer", "SqlServer.pfx");
                if (!File.Exists(path))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllBytes(path, MakeCertificate());
                }
            }
            certificate = new X509Certificate2(path, "");
            // Mono's TLS checks a server's certificate against the trusted roots of its own store.
            X509StoreManager.NewCurrentUser.TrustedRoot.Import(new Mono.Security.X509.X509Certificate(certificate.RawData));
            Console.WriteLine("TLS certificate {0} ({1}, {2}), trusted by the current user", certificate.Subject, certificate.Thumbprint, path);
        }

        /// <summary>What the server answers to the client's ENCRYPTION option of pre-login (none: not supported).</summary>
        public static byte Answer(byte? client)
        {
            if (client == null) return EncryptNotSupported;
            switch (client.Value & 0x0F)
            {
                case EncryptOff: return EncryptOff;
                case EncryptOn:
                case EncryptRequired: return EncryptOn;
                default: return EncryptNotSupported;
            }
        }

        /// <summary>The server's side of the TLS handshake, inside pre-login packets; the stream that it returns is TLS.</summary>
        public static SslStream Handshake(Stream stream)
        {
            var packets = new PreLoginStream(stream);
            var tls = new SslStream(packets, true);
            tls.AuthenticateAsServer(certificate);
            packets.Handshaking = false;
            return tls;
        }

        // A self-signed certificate for 127.0.0.1 (the name that a client checks a Data Source of 127.0.0.1 against), also
        // naming localhost and the machine, as a .pfx without password.
        private static byte[] MakeCertificate()
        {
            var random = new SecureRandom();
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(random, 2048));
            AsymmetricCipherKeyPair keys = generator.GenerateKeyPair();
            var names = new List<GeneralName> { new GeneralName(GeneralName.DnsName, "localhost"), new GeneralName(GeneralName.IPAddress, IPAddress.Loopback.ToString()) };
            foreach (string host in new[] { Environment.MachineName, Dns.GetHostName() })
                if (!names.Exists(n => n.Name.ToString().Equals(host, StringComparison.OrdinalIgnoreCase))) names.Add(new GeneralName(GeneralName.DnsName, host));
            var subject = new X509Name("CN=" + IPAddress.Loopback);
            var builder = new X509V3CertificateGenerator();
            builder.SetSerialNumber(BigInteger.ProbablePrime(120, random));
            builder.SetIssuerDN(subject);
            builder.SetSubjectDN(subject);
            builder.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            builder.SetNotAfter(DateTime.UtcNow.AddYears(20));
            builder.SetPublicKey(keys.Public);
            builder.AddExtension(X509Extensions.SubjectAlternativeName, false, new GeneralNames(names.ToArray()));
            builder.AddExtension(X509Extensions.ExtendedKeyUsage, false, new ExtendedKeyUsage(KeyPurposeID.IdKPServerAuth));
            X509Certificate made = builder.Generate(new Asn1SignatureFactory("SHA256WITHRSA", keys.Private, random));
            Pkcs12Store store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry("SqlServer", new AsymmetricKeyEntry(keys.Private), new[] { new X509CertificateEntry(made) });
            var pfx = new MemoryStream();
            store.Save(pfx, new char[0], random);
            return pfx.ToArray();
        }

        // During the handshake, what TLS reads comes out of the client's pre-login packets, and what it writes goes out in
        // pre-login packets; after it, both pass through.
        private sealed class PreLoginStream : Stream
        {
            private readonly Stream inner;
            private int left;

            public PreLoginStream(Stream inner)
            {
                this.inner = inner;
            }

            public bool Handshaking = true;

            public override int Read(byte[] buffer, int offset, int count)
            {
                if (!Handshaking) return inner.Read(buffer, offset, count);
                if (left == 0)
                {
                    var header = new byte[8];
                    for (int read = 0, n; read < 8; read += n)
                        if ((n = inner.Read(header, read, 8 - read)) == 0) return 0;
                    left = ((header[2] << 8) | header[3]) - 8;
                }
                int got = inner.Read(buffer, offset, Math.Min(count, left));
                left -= got;
                return got;
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                if (!Handshaking)
                {
                    inner.Write(buffer, offset, count);
                    return;
                }
                for (int n; count > 0; offset += n, count -= n)
                {
                    n = Math.Min(count, 4096 - 8);
                    var packet = new byte[n + 8];
                    packet[0] = Message.PreLogin;
                    packet[1] = 1;
                    packet[2] = (byte)((n + 8) >> 8);
                    packet[3] = (byte)(n + 8);
                    Buffer.BlockCopy(buffer, offset, packet, 8, n);
                    inner.Write(packet, 0, packet.Length);
                }
            }

            public override void Flush() => inner.Flush();
            public override bool CanRead => true;
            public override bool CanWrite => true;
            public override bool CanSeek => false;
            public override long Length => throw new NotSupportedException();
            public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
            public override void SetLength(long value) => throw new NotSupportedException();
        }
    }
}
