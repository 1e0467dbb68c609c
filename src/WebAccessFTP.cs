/*
 * Wraps one FluentFTP client so callers can read, write, list, copy and delete files on a remote
 * web host. Every caller path is first converted to a server path. Constructors either take
 * explicit connection details or work through a static table of candidate accounts, keeping the
 * first one that connects; for "jp" a failed pass asks the user for a host and retries the first
 * entry. Each file method runs its path through normalizeRemotePath, can swap spaces for
 * underscores, and then acts through the shared ftpClient, often staging data in a local temp
 * file. User-facing messages come from nested per-language string classes.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;

using FluentFTP;
using FluentFTP.Exceptions;
using System.Security.Authentication;
using static QUAVIVIA.WebAccessFTP.DevelopmentHistoryAndDependencies;

namespace QUAVIVIA
{
    /// <summary>
    /// Each instance owns exactly one FtpClient, created and connected in the constructor; every
    /// public path method uses it, and Dispose closes it.
    /// </summary>
    public class WebAccessFTP : IDisposable
    {
        /// <summary>
        /// One candidate connection: host, the path prefixes that normalizeRemotePath uses,
        /// credentials, text encoding and SSL protocol. The account-walking constructor copies each
        /// of these into createFtpClient.
        /// </summary>
        public struct accountInfoArrayElements
        {
            public string domain;
            public string HtmlRootPath;
            public string publicHtmlRootPath;
            public string fullFtpRootPath;
            public string publicFtpRootPath;
            public string FtpRootPath;
            public string acct;
            public string passw;
            public Encoding encoding;
            public SslProtocols ssl;
        }

        /// <summary>
        /// A const, so it can serve as the compile-time default for every
        /// changeSpaceByUnderscoreInRemotePath parameter below.
        /// </summary>
        private const bool changeSpaceByUnderscoreDefault = false;

        private string ftpAccount;
        private string ftpPassword;
        private string ftpDomain;
        /// <summary>
        /// Prefix that normalizeRemotePath puts in front of paths. createFtpClientCore stores it
        /// with a leading slash and without one trailing slash, so it is never empty after
        /// construction.
        /// </summary>
        private string ftpPublicHtmlRootPath;
        /// <summary>
        /// Prefix that normalizeRemotePath strips from the start of a path; an empty value turns
        /// the stripping off.
        /// </summary>
        private string fullFtpRootPath;
        /// <summary>
        /// Second strippable prefix; normalizeRemotePath checks it after fullFtpRootPath has been
        /// removed.
        /// </summary>
        private string publicFtpRootPath;
        /// <summary>
        /// Set by createFtpClientCore and replaced on every connection attempt; all file operations
        /// and the Encoding property go through it.
        /// </summary>
        private FtpClient ftpClient;

        // class fields
        public static accountInfoArrayElements[] accounts;
        /// <summary>
        /// Static, so a port read from the environment in initializeAccounts also applies to
        /// clients built later by the explicit-detail constructors.
        /// </summary>
        private static int ftpPort = 0;   // 0 = the standard FTP port

        /// <summary>
        /// Disconnects and then disposes the client. After this call, any path method on the
        /// instance would act on a disposed client.
        /// </summary>
        public void Dispose()
        {
            ftpClient.Disconnect();
            ftpClient.Dispose();
        }

        /// <summary>
        /// Any value other than exactly "com", including "JP", builds the four-entry table. The
        /// constructor tries entries in index order. Entries 0 and 1 use the user credentials,
        /// first against the fixed address and then against the named host. Entries 2 and 3 repeat
        /// that pair with the owner credentials. All four share the same paths, encoding and SSL
        /// setting. "com" builds a single entry.
        /// </summary>
        private static void initializeAccounts(string QUAVIVIAComJp = "jp")
        {
            if (QUAVIVIAComJp != "com")
            {
                accounts = new accountInfoArrayElements[4];

                accounts[0].domain = "203.0.113.10";
                accounts[0].publicHtmlRootPath = accountInfo.publicHtmlRootPathJP;
                accounts[0].fullFtpRootPath = accountInfo.fullFtpRootPathJP;
                accounts[0].publicFtpRootPath = accountInfo.publicFtpRootPathJP;
                accounts[0].acct = accountInfo.userAcctJP;
                accounts[0].passw = accountInfo.userPasswJP;
                accounts[0].encoding = accountInfo.encodingJP;
                accounts[0].ssl = accountInfo.sslJP;

                accounts[1].domain = accountInfo.quaviviaJP;
                accounts[1].publicHtmlRootPath = accountInfo.publicHtmlRootPathJP;
                accounts[1].fullFtpRootPath = accountInfo.fullFtpRootPathJP;
                accounts[1].publicFtpRootPath = accountInfo.publicFtpRootPathJP;
                accounts[1].acct = accountInfo.userAcctJP;
                accounts[1].passw = accountInfo.userPasswJP;
                accounts[1].encoding = accountInfo.encodingJP;
                accounts[1].ssl = accountInfo.sslJP;

                accounts[2].domain = "203.0.113.10";
                accounts[2].publicHtmlRootPath = accountInfo.publicHtmlRootPathJP;
                accounts[2].fullFtpRootPath = accountInfo.fullFtpRootPathJP;
                accounts[2].publicFtpRootPath = accountInfo.publicFtpRootPathJP;
                accounts[2].acct = accountInfo.ownerAcctJP;
                accounts[2].passw = accountInfo.ownerPasswJP;
                accounts[2].encoding = accountInfo.encodingJP;
                accounts[2].ssl = accountInfo.sslJP;

                accounts[3].domain = accountInfo.quaviviaJP;
                accounts[3].publicHtmlRootPath = accountInfo.publicHtmlRootPathJP;
                accounts[3].fullFtpRootPath = accountInfo.fullFtpRootPathJP;
                accounts[3].publicFtpRootPath = accountInfo.publicFtpRootPathJP;
                accounts[3].acct = accountInfo.ownerAcctJP;
                accounts[3].passw = accountInfo.ownerPasswJP;
                accounts[3].encoding = accountInfo.encodingJP;
                accounts[3].ssl = accountInfo.sslJP;
            }
            else
            {
                accounts = new accountInfoArrayElements[1];

                accounts[0].domain = accountInfo.quaviviaCOM;
                accounts[0].publicHtmlRootPath = accountInfo.publicHtmlRootPathCOM;
                accounts[0].fullFtpRootPath = accountInfo.fullFtpRootPathCOM;
                accounts[0].publicFtpRootPath = accountInfo.publicFtpRootPathCOM;
                accounts[0].acct = "owner@com-site.example";
                accounts[0].passw = accountInfo.ownerPasswCOM;
                accounts[0].encoding = accountInfo.encodingCOM;
                accounts[0].ssl = accountInfo.sslCOM;
            }

            // the setting QUAVIVIA_FTP_HOST (and QUAVIVIA_FTP_PORT) points every account at that server
            string? settingHost = Environment.GetEnvironmentVariable("QUAVIVIA_FTP_HOST");
            // Because every domain is overwritten, the constructor then tries this one host up to
            // four times, changing only the credentials.
            if (!string.IsNullOrEmpty(settingHost))
            {
                for (int i = 0; i < accounts.Length; i++) accounts[i].domain = settingHost!;
                // int.TryParse writes 0 to ftpPort when the port variable is missing or not a
                // number, which sends later clients back to the standard port.
                int.TryParse(Environment.GetEnvironmentVariable("QUAVIVIA_FTP_PORT"), out ftpPort);
            }
        }

        /// <summary>
        /// Checks the network first. If none is found, it clears ftpClient, shows a prompt, checks
        /// once more and throws FtpException if still offline. It then stores the three path
        /// prefixes and builds a client that is not yet connected. The createFtpClient overloads
        /// set SSL and call Connect afterwards, so the chosen protocol is in place when Connect
        /// runs.
        /// </summary>
        private void createFtpClientCore(string domainP, string fullFtpRootPathP, string publicHtmlRootPathP, string publicFtpRootPathP,string accountP, string passwordP, Encoding encodingP)
        {
            if(!internetAvailable())
            {
                ftpClient = null;
                // The prompt blocks until the user dismisses it, which gives them a chance to
                // connect before the second check.
                new MessageBox().Show(LanguageDependentStrings.startUpInternetConnection);
                if (!internetAvailable()) throw new FtpException(LanguageDependentStrings.noInternet);
            } 

            ftpDomain = domainP;
            ftpPublicHtmlRootPath = publicHtmlRootPathP;
            fullFtpRootPath = fullFtpRootPathP;
            publicFtpRootPath = publicFtpRootPathP;

            // Removes one trailing slash and makes sure there is a leading one. "public_html/"
            // becomes "/public_html", "" becomes "/", and "a//" becomes "/a/".
            if (ftpPublicHtmlRootPath.EndsWith("/")) ftpPublicHtmlRootPath = ftpPublicHtmlRootPath.Substring(0, ftpPublicHtmlRootPath.Length - 1);
            if (!ftpPublicHtmlRootPath.StartsWith("/")) ftpPublicHtmlRootPath = "/" + ftpPublicHtmlRootPath;

            ftpAccount = accountP;
            ftpPassword = passwordP;

            NetworkCredential credentials = new NetworkCredential(ftpAccount, ftpPassword);

            ftpClient = new FtpClient(ftpDomain, credentials, ftpPort);
            ftpClient.Encoding = encodingP;

        }

        /// <summary>
        /// Six overloads differ only in which prefixes they pass on, with absent ones sent as "",
        /// and in whether they set Config.SslProtocols before Connect. Any failure from the network
        /// check or from Connect reaches the caller.
        /// </summary>
        private void createFtpClient(string domainP, string accountP, string passwordP, Encoding encodingP)
        {
            createFtpClientCore(domainP, "", "", "", accountP, passwordP, encodingP);
            ftpClient.Connect();
        }
        private void createFtpClient(string domainP, string accountP, string passwordP, Encoding encodingP, SslProtocols SslProtocol)
        {
            createFtpClientCore(domainP, "", "", "", accountP, passwordP, encodingP);
            ftpClient.Config.SslProtocols = SslProtocol;
            ftpClient.Connect();
        }
        private void createFtpClient(string domainP, string fullFtpRootPathP, string publicHtmlRootPathP, string accountP, string passwordP, Encoding encodingP)
        {
            createFtpClientCore(domainP, fullFtpRootPathP, publicHtmlRootPathP, "", accountP, passwordP, encodingP);
            ftpClient.Connect();
        }
        private void createFtpClient(string domainP, string fullFtpRootPathP, string publicHtmlRootPathP, string accountP, string passwordP, Encoding encodingP, SslProtocols SslProtocol)
        {
            createFtpClientCore(domainP, fullFtpRootPathP, publicHtmlRootPathP, "", accountP, passwordP, encodingP);
            ftpClient.Config.SslProtocols = SslProtocol;
            ftpClient.Connect();
        }
        private void createFtpClient(string domainP, string fullFtpRootPathP, string publicHtmlRootPathP, string publicFtpRootPathP, string accountP, string passwordP, Encoding encodingP)
        {
            createFtpClientCore(domainP, fullFtpRootPathP, publicHtmlRootPathP, publicFtpRootPathP, accountP, passwordP, encodingP);
            ftpClient.Connect();
        }
        private void createFtpClient(string domainP, string fullFtpRootPathP, string publicHtmlRootPathP, string publicFtpRootPathP, string accountP, string passwordP, Encoding encodingP, SslProtocols SslProtocol)
        {
            createFtpClientCore(domainP, fullFtpRootPathP, publicHtmlRootPathP, publicFtpRootPathP, accountP, passwordP, encodingP);
            ftpClient.Config.SslProtocols = SslProtocol;
            ftpClient.Connect();
        }

        /// <summary>
        /// SslProtocols.None means the client's SSL configuration is left as it is. With no
        /// prefixes given, the html prefix becomes "/", so normalizeRemotePath only adds a leading
        /// slash, turning "a.txt" into "/a.txt". Registering the code pages provider makes the
        /// legacy Windows and DBCS encodings available to Encoding.GetEncoding on .NET.
        /// </summary>
        public WebAccessFTP(string domainP, string accountP, string passwordP, Encoding encodingP, SslProtocols SslProtocolP = SslProtocols.None)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            if (SslProtocolP == SslProtocols.None) createFtpClient(domainP, accountP, passwordP, encodingP);
            else createFtpClient(domainP, accountP, passwordP, encodingP, SslProtocolP);
        }

        /// <summary>
        /// Like the constructor above, but with a strippable full prefix and an html prefix. The
        /// public prefix is left empty, so normalizeRemotePath skips that check.
        /// </summary>
        public WebAccessFTP(string domainP, string fullFtpRootPathP, string publicHtmlRootPathP, string accountP, string passwordP, Encoding encodingP, SslProtocols SslProtocolP = SslProtocols.None)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            if (SslProtocolP == SslProtocols.None) createFtpClient(domainP, fullFtpRootPathP, publicHtmlRootPathP, accountP, passwordP, encodingP);
            else createFtpClient(domainP, fullFtpRootPathP, publicHtmlRootPathP, accountP, passwordP, encodingP, SslProtocolP);
        }

        /// <summary>
        /// Rebuilds the shared account table, then tries each entry in order. Any exception, the
        /// no-internet FtpException included, moves on to the next index, so an offline machine can
        /// show the prompt once per entry. Example for "jp" with no host override: if entry 0 fails
        /// to connect, i becomes 1; if entry 1 succeeds, fail becomes false and the loop stops with
        /// that client kept.
        /// </summary>
        public WebAccessFTP(string QUAVIVIAComJp = "jp")
        {
            bool fail = true;

            initializeAccounts(QUAVIVIAComJp);

            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            int i = 0;
            while (fail && i < accounts.Length)
            {
                try
                {
                    createFtpClient(accounts[i].domain, accounts[i].fullFtpRootPath, accounts[i].publicHtmlRootPath, accounts[i].publicFtpRootPath, accounts[i].acct, accounts[i].passw, accounts[i].encoding, accounts[i].ssl);
                    fail = false;
                }
                catch { i++; }
            }


            if (fail)
            {
                // Only the exact string "jp" gets the manual host prompt. Other values that are
                // not "com" build the jp table but go straight to the exception. The typed host
                // replaces entry 0's domain in the static table.
                if (QUAVIVIAComJp == "jp")
                {
                    accounts[0].domain = GetText.getText("", LanguageDependentStrings.enterIPAddressOfQuaviviaFTP, "xxx.xxx.xxx.xxx");
                    try
                    {
                        createFtpClient(accounts[0].domain, accounts[0].fullFtpRootPath, accounts[0].publicHtmlRootPath, accounts[0].publicFtpRootPath, accounts[0].acct, accounts[0].passw, accounts[0].encoding, accounts[0].ssl);
                        fail = false;
                    }
                    catch { }
                }

                // Thrown as a plain Exception once the table pass, and the prompt retry if any,
                // have all failed.
                if (fail) throw new Exception(LanguageDependentStrings.ftpCouldNotBeAccessed);
            }
        }

        /// <summary>
        /// Reads and writes go straight to the client, so a change affects the client's later
        /// exchanges on this instance.
        /// </summary>
        public Encoding Encoding
        {
            set { ftpClient.Encoding = value; }
            get { return ftpClient.Encoding; }
        }
        /// <summary>
        /// The result comes only from NetworkInterface.GetIsNetworkAvailable, which reports whether
        /// some network interface is up. It does not test whether the FTP host can be reached.
        /// </summary>
        public static bool internetAvailable()
        {
            new HttpClient();
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// Strips fullFtpRootPath, then publicFtpRootPath from what remains, then adds the html
        /// prefix unless the path already starts with it. Example with html prefix "/public_html"
        /// and empty strip prefixes: "/img/x.png" becomes "/public_html/img/x.png",
        /// "/public_html/x" is unchanged, and "" becomes "/public_html". The match is a plain
        /// StartsWith, so "/public_htmlx/y" counts as already prefixed.
        /// </summary>
        public string normalizeRemotePath(string rp)
        {
            if (fullFtpRootPath != "" && rp.StartsWith(fullFtpRootPath)) rp = rp.Substring(fullFtpRootPath.Length);
            if (publicFtpRootPath != "" && rp.StartsWith(publicFtpRootPath)) rp = rp.Substring(publicFtpRootPath.Length);
            if (ftpPublicHtmlRootPath != "" && !rp.StartsWith(ftpPublicHtmlRootPath)) rp = ftpPublicHtmlRootPath + rp;

            return rp;
        }

        public void deleteFile(string remotePath, bool changeSpaceByUnderscoreInRemotePath = changeSpaceByUnderscoreDefault)
        {
            remotePath = normalizeRemotePath(remotePath);

            // The space swap runs after normalization, so spaces inside the prefixes are replaced
            // as well.
            if (changeSpaceByUnderscoreInRemotePath) remotePath = remotePath.Replace(" ", "_");
            try
            {
                // Every exception is swallowed and nothing is returned, so a missing file and a
                // failed delete look the same to the caller.
                ftpClient.DeleteFile(remotePath);
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Copies by way of a local temp file: download to temp, then upload. downloadToTemp and
        /// upload normalize the already-normalized paths a second time, which leaves them as they
        /// are unless the result starts with a strippable prefix. Any exception, including a failed
        /// download, makes the method return false.
        /// </summary>
        public bool copy(string remotePathSrc, string remotePathTgt)
        {
            remotePathSrc = normalizeRemotePath(remotePathSrc);
            remotePathTgt = normalizeRemotePath(remotePathTgt);

            try
            {
                string WINtempsrc = downloadToTemp(remotePathSrc, false);
                return upload(remotePathTgt, WINtempsrc, false);
            }
            catch (Exception ex)
            { return false; }
        }

        /// <summary>
        /// Returns true only when DownloadFile reports Success. result starts as Failed, so a
        /// thrown exception also gives false. FluentFTP takes the local path first and the remote
        /// path second.
        /// </summary>
        public bool download(string remotePath, string WINfilename, bool changeSpaceByUnderscoreInRemotePath = changeSpaceByUnderscoreDefault)
        {
            remotePath = normalizeRemotePath(remotePath);

            if (changeSpaceByUnderscoreInRemotePath) remotePath = remotePath.Replace(" ", "_");
            FtpStatus result = FtpStatus.Failed;

            try
            {
                result = ftpClient.DownloadFile(WINfilename, remotePath);
            }
            catch (Exception ex) { }


            return result == FtpStatus.Success;
        }

        /// <summary>
        /// On success returns the path of a new temp file holding the data, which the caller then
        /// owns. Unlike download, failure throws FtpException instead of returning false.
        /// </summary>
        public string downloadToTemp(string remotePath, bool changeSpaceByUnderscoreInRemotePath = changeSpaceByUnderscoreDefault)
        {
            remotePath = normalizeRemotePath(remotePath);

            if (changeSpaceByUnderscoreInRemotePath) remotePath = remotePath.Replace(" ", "_");
            string WINfilename = TempFile.getTempFileName();

            if (download(remotePath, WINfilename, false)) return WINfilename;

            throw (new FtpException(String.Format(LanguageDependentStrings.ftpFileCouldNotBeAccessed, remotePath)));
        }

        /// <summary>
        /// On success reads the temp copy and then deletes it. On failure it returns an empty array
        /// unless throwExceptionForImpossibleDownload is set. An empty remote file also gives an
        /// empty array, so only the flag tells the two cases apart.
        /// </summary>
        public string[] readAllLines(string remotePath, bool changeSpaceByUnderscoreInRemotePath = changeSpaceByUnderscoreDefault, bool throwExceptionForImpossibleDownload = false)
        {
            remotePath = normalizeRemotePath(remotePath);

            if (changeSpaceByUnderscoreInRemotePath) remotePath = remotePath.Replace(" ", "_");
            string WINfilename = TempFile.getTempFileName();

            if (download(remotePath, WINfilename, false))
            {
                string[] result = LongPathWithRetries.File.ReadAllLines(WINfilename, LongPathWithRetries.ExceptionTraceNone.Exception);
                LongPathWithRetries.File.Delete(WINfilename, LongPathWithRetries.ExceptionTraceNone.Exception);
                return result;
            }

            if (throwExceptionForImpossibleDownload) throw (new FtpException(String.Format(LanguageDependentStrings.ftpFileCouldNotBeAccessed)));

            return new string[0];
        }

        /// <summary>
        /// Same flow as readAllLines, for raw bytes: the temp file is read, then deleted, and
        /// failure gives an empty array unless the flag asks for FtpException.
        /// </summary>
        public byte[] readAllBytes(string remotePath, bool changeSpaceByUnderscoreInRemotePath = changeSpaceByUnderscoreDefault, bool throwExceptionForImpossibleDownload = false)
        {
            remotePath = normalizeRemotePath(remotePath);

            if (changeSpaceByUnderscoreInRemotePath) remotePath = remotePath.Replace(" ", "_");
            string WINfilename = TempFile.getTempFileName();

            if (download(remotePath, WINfilename, false))
            {
                byte[] result = LongPathWithRetries.File.ReadAllBytes(WINfilename, LongPathWithRetries.ExceptionTraceNone.Exception);
                LongPathWithRetries.File.Delete(WINfilename, LongPathWithRetries.ExceptionTraceNone.Exception);
                return result;
            }

            if (throwExceptionForImpossibleDownload) throw (new FtpException(String.Format(LanguageDependentStrings.ftpFileCouldNotBeAccessed)));

            return new byte[0];
        }

        /// <summary>
        /// UploadFile takes the local path first. Exceptions from it reach the caller, and any
        /// status other than Success returns false.
        /// </summary>
        public bool upload(string remotePath, string WINfilename, bool changeSpaceByUnderscoreInRemotePath = changeSpaceByUnderscoreDefault)
        {
            remotePath = normalizeRemotePath(remotePath);

            if (changeSpaceByUnderscoreInRemotePath) remotePath = remotePath.Replace(" ", "_");

            FtpStatus result = ftpClient.UploadFile(WINfilename, remotePath);

            return result == FtpStatus.Success;
        }

        /// <summary>
        /// Writes the lines to a temp file, creating its directory if needed, then uploads it. The
        /// result is upload's Success check.
        /// </summary>
        public bool writeAllLines(string remotePath, string[] source, bool changeSpaceByUnderscoreInRemotePath = changeSpaceByUnderscoreDefault)
        {
            remotePath = normalizeRemotePath(remotePath);

            if (changeSpaceByUnderscoreInRemotePath) remotePath = remotePath.Replace(" ", "_");
            string WINfilename = TempFile.getTempFileName();

            LongPathWithRetries.File.WriteAllLines(WINfilename, source, createDirectory: true, LongPathWithRetries.ExceptionTraceNone.Exception);

            return upload(remotePath, WINfilename, false);
        }

        /// <summary>
        /// Byte counterpart of writeAllLines: the data is staged in a temp file and uploaded, with
        /// the same true/false result.
        /// </summary>
        public bool writeAllBytes(string remotePath, byte[] source, bool changeSpaceByUnderscoreInRemotePath = changeSpaceByUnderscoreDefault)
        {
            remotePath = normalizeRemotePath(remotePath);

            if (changeSpaceByUnderscoreInRemotePath) remotePath = remotePath.Replace(" ", "_");
            string WINfilename = TempFile.getTempFileName();

            LongPathWithRetries.File.WriteAllBytes(WINfilename, source, createDirectory: true, LongPathWithRetries.ExceptionTraceNone.Exception);

            return upload(remotePath, WINfilename, false);
        }

        /// <summary>
        /// Any exception from FileExists, such as a dropped connection, is reported as false, the
        /// same as a file that is absent.
        /// </summary>
        public bool fileExists(string remotePath, bool changeSpaceByUnderscoreInRemotePath = changeSpaceByUnderscoreDefault)
        {
            remotePath = normalizeRemotePath(remotePath);

            if (changeSpaceByUnderscoreInRemotePath) remotePath = remotePath.Replace(" ", "_");

            bool result = false;
            try
            {
                result = ftpClient.FileExists(remotePath);
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns GetModifiedTime's value unchanged. Exceptions, for example for a missing file,
        /// reach the caller.
        /// </summary>
        public DateTime getLastWriteTimeUTC(string remotePath, bool changeSpaceByUnderscoreInRemotePath = changeSpaceByUnderscoreDefault)
        {
            remotePath = normalizeRemotePath(remotePath);

            if (changeSpaceByUnderscoreInRemotePath) remotePath = remotePath.Replace(" ", "_");
            return ftpClient.GetModifiedTime(remotePath);
        }

        /// <summary>
        /// Same query as getLastWriteTimeUTC, with ToLocalTime applied to the returned value.
        /// </summary>
        public DateTime getLastWriteTime(string remotePath, bool changeSpaceByUnderscoreInRemotePath = changeSpaceByUnderscoreDefault)
        {
            remotePath = normalizeRemotePath(remotePath);

            if (changeSpaceByUnderscoreInRemotePath) remotePath = remotePath.Replace(" ", "_");
            return ftpClient.GetModifiedTime(remotePath).ToLocalTime();
        }

        /// <summary>
        /// Changes the client's working directory to remotePath as a side effect. The listing is
        /// filtered to files by sizing the result to the full listing, filling it with file names,
        /// then trimming it. Example: 5 entries of which 3 are files gives j = 3 and a 3-element
        /// array. Full names are those reported by the server.
        /// </summary>
        public string[] getFiles(string remotePath = "", bool changeSpaceByUnderscoreInRemotePath = changeSpaceByUnderscoreDefault, bool recursive = false)
        {
            remotePath = normalizeRemotePath(remotePath);

            if (changeSpaceByUnderscoreInRemotePath) remotePath = remotePath.Replace(" ", "_");

            string[] result = new string[0];

            try
            {
                ftpClient.SetWorkingDirectory(remotePath);
                FtpListItem[] allListItems = ftpClient.GetListing();

                result = new string[allListItems.Length];
                int j = 0;

                for (int i = 0; i < allListItems.Length; i++)
                {
                    if (allListItems[i].Type == FtpObjectType.File)
                    {
                        result[j] = allListItems[i].FullName;
                        j++;
                    }
                }
                Array.Resize(ref result, j);

                // Recursion lists the subdirectories, which sets the working directory again, and
                // appends each one's files in order. A failure inside a nested call is caught
                // there, and that call returns whatever it had collected.
                if (recursive)
                {
                    string[] RESULT_DIRECTORIES = getDirectories(remotePath, changeSpaceByUnderscoreInRemotePath);
                    foreach (string RESULT_DIRECTORY in RESULT_DIRECTORIES)
                    {
                        string[] temp = getFiles(RESULT_DIRECTORY, changeSpaceByUnderscoreInRemotePath, recursive);
                        int lg = result.Length;
                        Array.Resize(ref result, result.Length + temp.Length);
                        Array.Copy(temp, 0, result, lg, temp.Length);
                    }
                }
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Not recursive. Each name keeps only the part after its last '/'; LastIndexOf returns -1
        /// for a name without one, so the whole name is kept.
        /// </summary>
        public string[] getFilesNoPath(string remotePath = "", bool changeSpaceByUnderscoreInRemotePath = changeSpaceByUnderscoreDefault)
        {
            string[] result = getFiles(remotePath, changeSpaceByUnderscoreInRemotePath);

            for (int i = 0; i < result.Length; i++)
            {
                int ind = result[i].LastIndexOf('/') + 1;
                result[i] = result[i].Substring(ind);
            }

            return result;
        }

        /// <summary>
        /// Same pattern as getFiles, keeping Directory entries; it also moves the working
        /// directory, and any failure gives an empty array.
        /// </summary>
        public string[] getDirectories(string remotePath = "", bool changeSpaceByUnderscoreInRemotePath = changeSpaceByUnderscoreDefault)
        {
            remotePath = normalizeRemotePath(remotePath);

            if (changeSpaceByUnderscoreInRemotePath) remotePath = remotePath.Replace(" ", "_");

            string[] result = new string[0];

            try
            {
                ftpClient.SetWorkingDirectory(remotePath);
                FtpListItem[] allListItems = ftpClient.GetListing();

                result = new string[allListItems.Length];
                int j = 0;

                for (int i = 0; i < allListItems.Length; i++)
                {
                    if (allListItems[i].Type == FtpObjectType.Directory)
                    {
                        result[j] = allListItems[i].FullName;
                        j++;
                    }
                }
                Array.Resize(ref result, j);
            }
            catch { }
            return result;
        }

        /// <summary>
        /// The default "/" is normalized too, so with html prefix "/public_html" it becomes
        /// "/public_html/". Failures reach the caller.
        /// </summary>
        public void setWorkingDirectory(string remotePath = "/", bool changeSpaceByUnderscoreInRemotePath = changeSpaceByUnderscoreDefault)
        {
            remotePath = normalizeRemotePath(remotePath);

            if (changeSpaceByUnderscoreInRemotePath) remotePath = remotePath.Replace(" ", "_");
            ftpClient.SetWorkingDirectory(remotePath);
        }

        /// <summary>
        /// Holds a display name and a list of change-log text lines. The using static directive at
        /// the top makes these members reachable without qualifying them.
        /// </summary>
        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA WebAccess FTP";

            public static string[] historyLines =
                {
                "Version 3.1 -- 2024-01-08",
                "  * allow manual entry of jp-site.example FTP IP-address",
                "Version 3 -- 2023-12-21",
                "  * modify accountInfo so that several options for quavivia ftp accounts can be tried",
                "Version 2.5.1 -- 2023-11-10",
                "  * implement 'normalizeRemotePath'",
                "  * ensure that 'publicHtmlRootPath' does not get doubled in the filenames",
                "  * implement 'fullFtpRootPath'",
                "Version 2.5 -- 2023-11-01",
                "  * implement 'publicHtmlRootPath'",
                "Version 2.4 -- 2023-11-01",
                "  * implement changes needed for moving jp-site.example to Hostinger",
                "Version 2.3.2 -- 2023-06-26",
                "  * change default of 'changeSpaceByUnderscoreInRemotePath' to a class-constant iso literal",
                "Version 2.3.1 -- 2022-03-29",
                "  * getFiles and getFdirectories return a 0-item array if the FTP is not accessible",
                "Version 2.3 -- 2022-03-24",
                "  * support getting files recursively for a whole structure on FTP",
                "  * support various FTP encodings",
                "Version 2.2 -- 2022-03-16",
                "  * using ToplevelClasses 1.1 - removing independent modules",
                "Version: 2.1-- 2022-02-17",
                "  * made compatible with .NET 6",
                "  * made compatible with new QUAVIVIA naming conventions",
                "Version: 2 -- 2022-01-21",
                "  * smtp password updated",
                "  * debug points added for verbose >= 90",
                "Version: 1 -- 2020-05-01",
                "  * original version", 
                "",
            };
        }

        /// <summary>
        /// Each property reads Language.language on every access and returns the matching EN, NL or
        /// JA field. Codes it does not recognise fall back to EN, and a language change shows up on
        /// the next read.
        /// </summary>
        public static class LanguageDependentStrings
        {
            public static string ftpCouldNotBeAccessed { get { switch (Language.language)
                    {
                        case Language.Code.en: return LanguageDependentStringsEN.ftpCouldNotBeAccessed;
                        case Language.Code.nl: return LanguageDependentStringsNL.ftpCouldNotBeAccessed;
                        case Language.Code.ja: return LanguageDependentStringsJA.ftpCouldNotBeAccessed;
                        default: return LanguageDependentStringsEN.ftpCouldNotBeAccessed;
                    }
                }
            }

            public static string ftpFileCouldNotBeAccessed { get { switch (Language.language)
                    {
                        case Language.Code.en: return LanguageDependentStringsEN.ftpFileCouldNotBeAccessed;
                        case Language.Code.nl: return LanguageDependentStringsNL.ftpFileCouldNotBeAccessed;
                        case Language.Code.ja: return LanguageDependentStringsJA.ftpFileCouldNotBeAccessed;
                        default: return LanguageDependentStringsEN.ftpFileCouldNotBeAccessed;
                    }
                }
            }

            /// <summary>
            /// Unlike ftpFileCouldNotBeAccessed, these texts carry a {0} placeholder for
            /// String.Format.
            /// </summary>
            public static string ftpFileCouldNotBeAccessedFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en: return LanguageDependentStringsEN.ftpFileCouldNotBeAccessedFormat;
                        case Language.Code.nl: return LanguageDependentStringsNL.ftpFileCouldNotBeAccessedFormat;
                        case Language.Code.ja: return LanguageDependentStringsJA.ftpFileCouldNotBeAccessedFormat;
                        default: return LanguageDependentStringsEN.ftpFileCouldNotBeAccessedFormat;
                    }
                }
            }

            public static string startUpInternetConnection
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en: return LanguageDependentStringsEN.startUpInternetConnection;
                        case Language.Code.nl: return LanguageDependentStringsNL.startUpInternetConnection;
                        case Language.Code.ja: return LanguageDependentStringsJA.startUpInternetConnection;
                        default: return LanguageDependentStringsEN.startUpInternetConnection;
                    }
                }
            }

            public static string noInternet
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en: return LanguageDependentStringsEN.noInternet;
                        case Language.Code.nl: return LanguageDependentStringsNL.noInternet;
                        case Language.Code.ja: return LanguageDependentStringsJA.noInternet;
                        default: return LanguageDependentStringsEN.noInternet;
                    }
                }
            }

            public static string enterIPAddressOfQuaviviaFTP
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en: return LanguageDependentStringsEN.enterIPAddressOfQuaviviaFTP;
                        case Language.Code.nl: return LanguageDependentStringsNL.enterIPAddressOfQuaviviaFTP;
                        case Language.Code.ja: return LanguageDependentStringsJA.enterIPAddressOfQuaviviaFTP;
                        default: return LanguageDependentStringsEN.enterIPAddressOfQuaviviaFTP;
                    }
                }
            }
        }

        /// <summary>
        /// Plain static fields rather than constants, so the texts can be replaced at run time
        /// before they are next read.
        /// </summary>
        public static class LanguageDependentStringsEN
        {
            public static string ftpCouldNotBeAccessed = "FTP server could not be accessed";
            public static string ftpFileCouldNotBeAccessed = "FTP file could not be accessed";
            public static string ftpFileCouldNotBeAccessedFormat = "FTP file could not be accessed<\r\n<{0}>";
            public static string startUpInternetConnection = "Please enable your internet connection and after that push 'OK'";
            public static string noInternet = "No internet connection available";
            public static string enterIPAddressOfQuaviviaFTP = "A problem occurred with accessing the FTP server.\r\nIf known, please enter the IP-address (xxx.xxx.xxx.xxx) of the QUAVIVIA FTP server";

            }

        public static class LanguageDependentStringsNL
        {
            public static string ftpCouldNotBeAccessed = "Er werd geen toegang gekregen de FTP server";
            public static string ftpFileCouldNotBeAccessed = "Er werd geen toegang gekregen tot het FTP bestand";
            public static string ftpFileCouldNotBeAccessedFormat = "Er werd geen toegang gekregen tot het FTP bestand\r\n{0}";
            public static string startUpInternetConnection = "Zorg er aub voor dat uw internetverbinding actief is en klik daarna 'OK'";
            public static string noInternet = "Geen internetverbinding";
            public static string enterIPAddressOfQuaviviaFTP = "Er is een probleem om toegang te krijgen tot de FTP server.\r\nGeef (ndien gekend) het IP-adres (xxx.xxx.xxx.xxx) in van de QUAVIVIA FTP server";
        }

        public static class LanguageDependentStringsJA
        {
            public static string ftpCouldNotBeAccessed = "FTP server could not be accessed";
            public static string ftpFileCouldNotBeAccessed = "FTP file could not be accessed";
            public static string ftpFileCouldNotBeAccessedFormat = "FTP file could not be accessed<\r\n<{0}>";
            public static string startUpInternetConnection = "Please enable your internet connection and after that push 'OK'";
            public static string noInternet = "No internet connection available";
            public static string enterIPAddressOfQuaviviaFTP = "A problem occurred with accessing the FTP server.\r\nIf known, please enter the IP-address (xxx.xxx.xxx.xxx) of the QUAVIVIA FTP server";
        }

        public static class FileNames
        {
            /// <summary>
            /// Built on each read from the current user's desktop folder, the platform separator
            /// and a fixed file name.
            /// </summary>
            public static string defaultLogFile { get { return Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + System.IO.Path.DirectorySeparatorChar + "QUAVIVIA WebAccess Log.txt"; } }
        }

        /// <summary>
        /// Source values for initializeAccounts. Passwords come from environment variables and fall
        /// back to an empty string when a variable is unset. Both JP credentials read the same
        /// variable.
        /// </summary>
        private static class accountInfo
        {
            public static string quaviviaJP = "jp-site.example";
            public static string publicHtmlRootPathJP = "/public_html";
            public static string fullFtpRootPathJP = "/domains/jp-site.example/public_html";
            public static string publicFtpRootPathJP = "ftp://jp-site.example/public_html";
            public static string ownerAcctJP = "owner@mail-provider.example";
            /// <summary>
            /// Static initializers run once, before the class is first used, so changing the
            /// variable later in the process has no effect.
            /// </summary>
            public static string ownerPasswJP = Environment.GetEnvironmentVariable("QUAVIVIA_FTP_PASSWORD_JP") ?? "";
            public static string userAcctJP = "<FTP_USER_JP>";
            public static string userPasswJP = Environment.GetEnvironmentVariable("QUAVIVIA_FTP_PASSWORD_JP") ?? "";
            public static Encoding encodingJP = System.Text.Encoding.UTF8;
            public static SslProtocols sslJP = SslProtocols.Ssl3;

            public static string quaviviaCOM = "ftp.com-site.example";
            /// <summary>
            /// Empty prefixes here turn stripping off in normalizeRemotePath, while
            /// createFtpClientCore turns the empty html prefix into "/".
            /// </summary>
            public static string publicHtmlRootPathCOM = "";
            public static string fullFtpRootPathCOM = "";
            public static string publicFtpRootPathCOM = "ftp://com-site.example";
            public static string ownerAcctCOM = "webowner@com-site.example";
            public static string ownerPasswCOM = Environment.GetEnvironmentVariable("QUAVIVIA_FTP_PASSWORD_COM") ?? "";
            public static string userAcctCOM = "webowner@com-site.example";
            public static string userPasswCOM = Environment.GetEnvironmentVariable("QUAVIVIA_FTP_PASSWORD_COM") ?? "";
            public static Encoding encodingCOM = System.Text.Encoding.UTF8;
            public static SslProtocols sslCOM = SslProtocols.Tls12;
        }
    }
}
