/*
 * Runs the IndExs and PESI SOAP proxies once synchronously and once through their Async methods.
 * Each Completed event is turned into a task with Complete and awaited with Within under a time
 * limit. The static constructor copies the settings section into Settings.Default before any proxy
 * is built. The last test points both proxies at a missing path and checks the error handed to
 * Completed.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Web.Services.Protocols;
using Xunit;

namespace DiversityWorkbench.Tests
{
    using DiversityWorkbench.eu.eu_nomen.www;
    using DiversityWorkbench.IndExs.info.alnerio.www;

    /// <summary>
    /// The SOAP proxies against the stand-in of stubs/soap_server.py, whose URLs tests/App.config sets.
    /// Each test makes the sync call and the Async call, whose result comes with its Completed event.
    /// </summary>
    public class SoapServiceTests
    {
        /// <summary>
        /// LSID of Abra alba. Its last number, 141433, is the valid_guid that the synonym record
        /// gives below.
        /// </summary>
        private const string AbraAlba = "urn:lsid:marinespecies.org:taxname:141433";

        /// <summary>
        /// Runs once before the first test, so every proxy made in a test reads the URLs written
        /// here.
        /// </summary>
        static SoapServiceTests()
        {
            // Mono's settings provider does not read the test assembly's .config under the test host: hand its URLs on.
            var Section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/DiversityWorkbench.Properties.Settings");
            foreach (SettingElement Setting in Section.Settings)
            {
                // Sets each setting by name to the text of its serialized value.
                Properties.Settings.Default[Setting.Name] = Setting.Value.ValueXml.InnerText;
            }
        }

        [Fact]
        public async Task SearchExsiccataeTitlesFindsAPartOfTheTitle()
        {
            var Service = new IndExsService();
            var Request = new SearchExsiccataeTitles { title = "LICHENES" };
            Assert.Equal(new[] { 101, 103 }, Service.SearchExsiccataeTitles(Request).Select(e => e.id));
            var Done = new TaskCompletionSource<IndExs[]>();
            // The handler is attached before the Async call starts, so the Completed event cannot
            // be missed.
            Service.SearchExsiccataeTitlesCompleted += (s, e) => Complete(Done, e, () => e.Result);
            Service.SearchExsiccataeTitlesAsync(Request);
            Assert.Equal(new[] { "Lich. Sel. Exs.", "Lich. Exs. Suec." }, (await Within(Done)).Select(e => e.abbreviation));
        }

        [Fact]
        public async Task SearchExsiccataeEditorsFindsAPartOfTheEditors()
        {
            var Service = new IndExsService();
            var Request = new SearchExsiccataeEditors { editors = "sydow, p" };
            // The editors search wraps its array in @return, unlike the titles search above.
            Assert.Equal(new[] { 104, 105 }, Service.SearchExsiccataeEditors(Request).@return.Select(e => e.id));
            var Done = new TaskCompletionSource<IndExs[]>();
            Service.SearchExsiccataeEditorsCompleted += (s, e) => Complete(Done, e, () => e.Result.@return);
            Service.SearchExsiccataeEditorsAsync(Request);
            Assert.Equal(new[] { "Mycotheca Germanica", "Fungi Selecti Exsiccati" }, (await Within(Done)).Select(e => e.title));
        }

        [Fact]
        public async Task SearchByExsiccataIDFindsTheExsiccata()
        {
            var Service = new IndExsService();
            Assert.Equal("Fuckel, L.", Service.SearchByExsiccataID(new SearchByExsiccataID { id = 102 }).@return.editors);
            var Done = new TaskCompletionSource<IndExs>();
            Service.SearchByExsiccataIDCompleted += (s, e) => Complete(Done, e, () => e.Result.@return);
            // An unknown id completes without an error and with a null @return.
            Service.SearchByExsiccataIDAsync(new SearchByExsiccataID { id = 999 });
            Assert.Null(await Within(Done));
        }

        [Fact]
        public async Task IntarrayListsAllIDs()
        {
            var Service = new IndExsService();
            Assert.Equal(new[] { 101, 102, 103, 104, 105 }, Service.intarray(new intarray()).@return);
            var Done = new TaskCompletionSource<int[]>();
            Service.intarrayCompleted += (s, e) => Complete(Done, e, () => e.Result.@return);
            Service.intarrayAsync(new intarray());
            Assert.Equal(5, (await Within(Done)).Length);
        }

        [Fact]
        public async Task GetGUIDFindsTheScientificName()
        {
            var Service = new PESINameService();
            Assert.Equal(AbraAlba, Service.getGUID("Abra alba"));
            var Done = new TaskCompletionSource<string>();
            Service.getGUIDCompleted += (s, e) => Complete(Done, e, () => e.Result);
            Service.getGUIDAsync("Abra");
            // getGUID needs the whole name: "Abra" alone gives an empty string, not an error.
            Assert.Equal("", await Within(Done));
        }

        [Fact]
        public async Task GetPESIRecordsMatchesTheNameOrWithLikeAPartOfIt()
        {
            var Service = new PESINameService();
            // With false the name must match whole, so "Syndosmya alba" gives just its synonym
            // record and "Abra" gives none. With true the lower-case "abra" finds both Abra
            // species.
            PESIRecord Record = Service.getPESIRecords("Syndosmya alba", false).Single();
            Assert.Equal(new object[] { "synonym", 141433, "Abra alba", "Bivalvia" }, new object[] { Record.status, Record.valid_guid, Record.valid_name, Record.@class });
            Assert.Empty(Service.getPESIRecords("Abra", false));
            var Done = new TaskCompletionSource<PESIRecord[]>();
            Service.getPESIRecordsCompleted += (s, e) => Complete(Done, e, () => e.Result);
            Service.getPESIRecordsAsync("abra", true);
            Assert.Equal(new[] { "Abra alba", "Abra nitida" }, (await Within(Done)).Select(r => r.scientificname));
        }

        [Fact]
        public async Task GetPESINameByGUIDFindsTheName()
        {
            var Service = new PESINameService();
            Assert.Equal("Abra alba", Service.getPESINameByGUID(AbraAlba));
            var Done = new TaskCompletionSource<string>();
            Service.getPESINameByGUIDCompleted += (s, e) => Complete(Done, e, () => e.Result);
            Service.getPESINameByGUIDAsync("urn:lsid:none:0");
            Assert.Equal("", await Within(Done));
        }

        [Fact]
        public async Task GetPESIRecordByGUIDFindsTheRecord()
        {
            var Service = new PESINameService();
            Assert.Equal("Semelidae", Service.getPESIRecordByGUID(AbraAlba).family);
            var Done = new TaskCompletionSource<PESIRecord>();
            Service.getPESIRecordByGUIDCompleted += (s, e) => Complete(Done, e, () => e.Result);
            Service.getPESIRecordByGUIDAsync("urn:lsid:none:0");
            Assert.Null(await Within(Done));
        }

        [Fact]
        public async Task AsyncCallToAFailingServerRaisesCompletedWithTheErrorAndResultThrows()
        {
            var IndExsClient = new IndExsService();
            // new Uri(base, "/no/service") keeps the scheme, host and port of the configured URL
            // and replaces only its path.
            IndExsClient.Url = new Uri(new Uri(IndExsClient.Url), "/no/service").ToString();
            var IndExsDone = new TaskCompletionSource<SearchByExsiccataIDCompletedEventArgs>();
            // These handlers store the args directly instead of going through Complete, because
            // Complete would fail on the error this test expects.
            IndExsClient.SearchByExsiccataIDCompleted += (s, e) => IndExsDone.SetResult(e);
            IndExsClient.SearchByExsiccataIDAsync(new SearchByExsiccataID { id = 101 });
            var PESI = new PESINameService();
            PESI.Url = new Uri(new Uri(PESI.Url), "/no/service").ToString();
            var PESIDone = new TaskCompletionSource<getPESIRecordsCompletedEventArgs>();
            PESI.getPESIRecordsCompleted += (s, e) => PESIDone.SetResult(e);
            PESI.getPESIRecordsAsync("Abra alba", false);

            // Both calls are started before either is awaited, so they run at the same time.
            AsyncCompletedEventArgs[] Args = { await Within(IndExsDone), await Within(PESIDone) };
            Assert.All(Args, a => Assert.Contains("/no/service", Assert.IsType<SoapException>(a.Error).Message));
            // Reading Result on the args rethrows the stored Error wrapped in a
            // TargetInvocationException. The first Result is the task's, the second the args'.
            Assert.Same(Args[0].Error, Assert.Throws<TargetInvocationException>(() => IndExsDone.Task.Result.Result).InnerException);
            Assert.Same(Args[1].Error, Assert.Throws<TargetInvocationException>(() => PESIDone.Task.Result.Result).InnerException);
        }

        /// <summary>
        /// Assertion failures and exceptions from Result are put into the task. They then surface
        /// where the test awaits it, instead of being lost in the event handler.
        /// </summary>
        private static void Complete<T>(TaskCompletionSource<T> Done, AsyncCompletedEventArgs E, Func<T> Result)
        {
            try
            {
                Assert.Null(E.Error);
                Done.SetResult(Result());
            }
            catch (Exception Ex)
            {
                Done.SetException(Ex);
            }
        }

        private static async Task<T> Within<T>(TaskCompletionSource<T> Done)
        {
            // If the 10-second delay finishes first, Assert.Same fails. A call that never
            // completes therefore fails the test instead of hanging it.
            Assert.Same(Done.Task, await Task.WhenAny(Done.Task, Task.Delay(10000)));
            // Returns the result, or rethrows the exception that Complete set.
            return await Done.Task;
        }
    }
}
