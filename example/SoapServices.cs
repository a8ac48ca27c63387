/*
 * Calls two generated SOAP clients from the command line, each operation once directly and once
 * through its Async method. Complete turns each Completed event into a task that the caller waits
 * on by blocking on Task.Result. Both paths print through the same Print overload, so their output
 * can be compared line by line. Single wraps operations that return one record or none into arrays
 * so the same printing applies, and Join formats the list of IDs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using DiversityWorkbench.eu.eu_nomen.www;
using DiversityWorkbench.IndExs.info.alnerio.www;

namespace Example
{
    /// <summary>
    /// Calls every operation of the SOAP clients IndExsService and PESINameService, each once directly
    /// and once through its Async form, waiting for its Completed event. Their URLs come from App.config.
    /// </summary>
    static class SoapServices
    {
        #region IndExs

        /// <summary>
        /// indexs TITLE EDITORS ID: searches exsiccatae by a part of the title, of the editors, by ID, and lists all IDs.
        /// </summary>
        public static int Indexs(string[] Args)
        {
            int Id;
            // Fewer than three arguments or an ID that is not a number prints the usage and
            // returns 1 before any service is contacted; for example "indexs A B x" stops here.
            if (Args.Length < 3 || !int.TryParse(Args[2], out Id))
            {
                Console.WriteLine("Usage: indexs TITLE EDITORS ID");
                return 1;
            }
            IndExsService Service = new IndExsService();
            Console.WriteLine("IndExs service: " + Service.Url);

            SearchExsiccataeTitles Titles = new SearchExsiccataeTitles { title = Args[0] };
            Print("SearchExsiccataeTitles \"" + Args[0] + "\"", Service.SearchExsiccataeTitles(Titles));
            TaskCompletionSource<IndExs[]> TitlesDone = new TaskCompletionSource<IndExs[]>();
            // The handler is attached before the Async call so the Completed event cannot be
            // missed. Task.Result then blocks until Complete has set a result or an exception, and
            // Result rethrows an exception wrapped in an AggregateException.
            Service.SearchExsiccataeTitlesCompleted += (s, e) => Complete(TitlesDone, e, () => e.Result);
            Service.SearchExsiccataeTitlesAsync(Titles);
            Print("SearchExsiccataeTitlesAsync \"" + Args[0] + "\"", TitlesDone.Task.Result);

            SearchExsiccataeEditors Editors = new SearchExsiccataeEditors { editors = Args[1] };
            // This operation answers with a wrapper whose return member holds the array, while the
            // title search yields the array itself.
            Print("SearchExsiccataeEditors \"" + Args[1] + "\"", Service.SearchExsiccataeEditors(Editors).@return);
            TaskCompletionSource<IndExs[]> EditorsDone = new TaskCompletionSource<IndExs[]>();
            Service.SearchExsiccataeEditorsCompleted += (s, e) => Complete(EditorsDone, e, () => e.Result.@return);
            Service.SearchExsiccataeEditorsAsync(Editors);
            Print("SearchExsiccataeEditorsAsync \"" + Args[1] + "\"", EditorsDone.Task.Result);

            SearchByExsiccataID ID = new SearchByExsiccataID { id = Id };
            // SearchByExsiccataID answers with at most one record; Single turns it into an array
            // of one, or into an empty array when return is null, so Print can list it.
            Print("SearchByExsiccataID " + Args[2], Single(Service.SearchByExsiccataID(ID).@return));
            TaskCompletionSource<IndExs[]> IDDone = new TaskCompletionSource<IndExs[]>();
            Service.SearchByExsiccataIDCompleted += (s, e) => Complete(IDDone, e, () => Single(e.Result.@return));
            Service.SearchByExsiccataIDAsync(ID);
            Print("SearchByExsiccataIDAsync " + Args[2], IDDone.Task.Result);

            // intarray takes an empty request object and answers with a list of IDs; Join prints
            // an empty string when that list is null.
            Console.WriteLine("intarray: " + Join(Service.intarray(new intarray()).@return));
            TaskCompletionSource<int[]> AllDone = new TaskCompletionSource<int[]>();
            Service.intarrayCompleted += (s, e) => Complete(AllDone, e, () => e.Result.@return);
            Service.intarrayAsync(new intarray());
            Console.WriteLine("intarrayAsync: " + Join(AllDone.Task.Result));
            return 0;
        }

        private static void Print(string Call, IndExs[] Found)
        {
            // A null array is printed as "0 found" instead of failing on Length.
            Found = Found ?? new IndExs[0];
            Console.WriteLine(Call + ": " + Found.Length + " found");
            foreach (IndExs E in Found)
            {
                Console.WriteLine("  " + E.id + " | " + E.title + " | " + E.abbreviation + " | " + E.editors);
            }
        }

        #endregion

        #region PESI

        /// <summary>
        /// pesi NAME [GUID]: the GUID of a scientific name, the records of the name (exact, then like),
        /// and the name and record of the GUID (by default the name's GUID).
        /// </summary>
        public static int Pesi(string[] Args)
        {
            // Only the name is required; an optional second argument replaces the GUID used by the
            // calls that look up by GUID.
            if (Args.Length < 1)
            {
                Console.WriteLine("Usage: pesi NAME [GUID]");
                return 1;
            }
            string Name = Args[0];
            PESINameService Service = new PESINameService();
            Console.WriteLine("PESI service: " + Service.Url);

            string GUID = Service.getGUID(Name);
            Console.WriteLine("getGUID \"" + Name + "\": " + GUID);
            TaskCompletionSource<string> GuidDone = new TaskCompletionSource<string>();
            Service.getGUIDCompleted += (s, e) => Complete(GuidDone, e, () => e.Result);
            Service.getGUIDAsync(Name);
            Console.WriteLine("getGUIDAsync \"" + Name + "\": " + GuidDone.Task.Result);
            // The override comes after both getGUID calls, so those always look up the name. The
            // later calls use the given GUID or, without one, the GUID returned by the direct
            // getGUID call.
            if (Args.Length > 1)
            {
                GUID = Args[1];
            }

            // The direct call asks for exact matches (like false) and the Async call asks for
            // similar names (like true), so the two counts may differ.
            Print("getPESIRecords \"" + Name + "\" like=false", Service.getPESIRecords(Name, false));
            TaskCompletionSource<PESIRecord[]> RecordsDone = new TaskCompletionSource<PESIRecord[]>();
            Service.getPESIRecordsCompleted += (s, e) => Complete(RecordsDone, e, () => e.Result);
            Service.getPESIRecordsAsync(Name, true);
            Print("getPESIRecordsAsync \"" + Name + "\" like=true", RecordsDone.Task.Result);

            Console.WriteLine("getPESINameByGUID \"" + GUID + "\": " + Service.getPESINameByGUID(GUID));
            TaskCompletionSource<string> NameDone = new TaskCompletionSource<string>();
            Service.getPESINameByGUIDCompleted += (s, e) => Complete(NameDone, e, () => e.Result);
            Service.getPESINameByGUIDAsync(GUID);
            Console.WriteLine("getPESINameByGUIDAsync \"" + GUID + "\": " + NameDone.Task.Result);

            // getPESIRecordByGUID returns one record or null, and Single wraps it for Print.
            Print("getPESIRecordByGUID \"" + GUID + "\"", Single(Service.getPESIRecordByGUID(GUID)));
            TaskCompletionSource<PESIRecord[]> RecordDone = new TaskCompletionSource<PESIRecord[]>();
            Service.getPESIRecordByGUIDCompleted += (s, e) => Complete(RecordDone, e, () => Single(e.Result));
            Service.getPESIRecordByGUIDAsync(GUID);
            Print("getPESIRecordByGUIDAsync \"" + GUID + "\"", RecordDone.Task.Result);
            return 0;
        }

        private static void Print(string Call, PESIRecord[] Found)
        {
            Found = Found ?? new PESIRecord[0];
            Console.WriteLine(Call + ": " + Found.Length + " found");
            foreach (PESIRecord R in Found)
            {
                // The taxonomy fields are passed to string.Join one by one, and null ones come out
                // empty between the separators, e.g. "Animalia >  > Aves".
                Console.WriteLine("  " + R.GUID + " | " + R.scientificname + " " + R.authority + " | " + R.rank + " | " + R.status
                    + " | valid: " + R.valid_guid + " " + R.valid_name + " " + R.valid_authority
                    + " | " + string.Join(" > ", R.kingdom, R.phylum, R.@class, R.order, R.family, R.genus)
                    + " | " + R.url + " | " + R.citation);
            }
        }

        #endregion

        #region Results

        /// <summary>
        /// Hands the result of a Completed event, or its error, to the waiting call.
        /// </summary>
        private static void Complete<T>(TaskCompletionSource<T> Done, AsyncCompletedEventArgs E, Func<T> Result)
        {
            // Either branch completes the task exactly once. Result is evaluated only when there
            // is no error, because reading the result of a failed generated call throws.
            if (E.Error != null)
            {
                Done.SetException(E.Error);
            }
            else
            {
                Done.SetResult(Result());
            }
        }

        /// <summary>
        /// The record found as a list of one, or none.
        /// </summary>
        private static T[] Single<T>(T Found) where T : class
        {
            // The class constraint allows the null test; no record is represented by an empty
            // array, never by null.
            return Found == null ? new T[0] : new[] { Found };
        }

        private static string Join(int[] IDs)
        {
            // For example, [3, 17, 42] becomes "3, 17, 42", and null becomes an empty string.
            return IDs == null ? "" : string.Join(", ", IDs.Select(i => i.ToString()));
        }

        #endregion
    }
}
