/*
 * Keeps a movie database as two sorted lists keyed by title, one mapping each title to its code
 * and one to its trailer link. It stores them in a binary file as a single SortedList of two-item
 * lists (code, link). The load, create, append and CSV import routines each run behind a file
 * dialog and report failures with a message box, and SetMainForm must supply the main form before
 * loading or creating. Trailer links are found by loading a video search in a WebBrowser and
 * taking the first watch link once Document_Completed fires. Batch searches run on a background
 * thread that hands each lookup to the UI thread and waits on an AutoResetEvent that
 * Document_Completed sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters;
using System.Threading;

namespace TrailerViewer {
    /// <summary>
    /// All state is static, so every form works on the same lists and the same current file.
    /// </summary>
    public static class DataClass{
        //data
        public static SortedList<string, string> movieData = new SortedList<string,string>();
        /// <summary>
        /// movieData maps title to code and movieURLs maps title to link, using an empty string
        /// when no link is known; SaveData pairs them by position, so both must hold the same keys.
        /// </summary>
        public static SortedList<string, string> movieURLs = new SortedList<string, string>();
        /// <summary>
        /// Set through SetMainForm; loading, creating and batch searching call into it.
        /// </summary>
        private static formMain masterForm;
        public static bool fileLoaded = false;
        /// <summary>
        /// The file SaveData overwrites; it stays empty until a file is loaded or created, and
        /// saving before then fails with the save error message.
        /// </summary>
        private static string filePath = "";
        private static string defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\documents";
        /// <summary>
        /// Holds the path of the last loaded or created database, written by SetLastLoad and read
        /// by LoadLast.
        /// </summary>
        private static string lastFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\lastLoad.dba";

        //service variables for URL fetching
        private static AutoResetEvent findUrlBlock = new AutoResetEvent(false);
        /// <summary>
        /// The YTPREFIX environment variable, when set, replaces the search address; the encoded
        /// title is appended directly to it.
        /// </summary>
        private static readonly string YTPREFIX = Environment.GetEnvironmentVariable("YTPREFIX") ?? "https://www.youtube.com/results?search_query=";
        /// <summary>
        /// Only one browser exists at a time, so a new lookup replaces the one before it.
        /// </summary>
        private static WebBrowser wb;
        /// <summary>
        /// Title of the lookup in progress, read back by Document_Completed to know which entry to
        /// update.
        /// </summary>
        private static String urlTitle = "";
        /// <summary>
        /// Null for lookups started by FindURLs, which tells Document_Completed to release the
        /// waiting thread instead of updating a viewer.
        /// </summary>
        private static Form_TrailerViewer trailerViewerForm;

        //restricts deserialization to the types stored in the database files
        private sealed class MovieDataBinder : SerializationBinder {
            /// <summary>
            /// Names are compared without their generic arguments, so SortedList`2 matches any
            /// SortedList; the arguments are checked as separate parts.
            /// </summary>
            private static readonly string[] allowedTypes = {
                "System.String",
                "System.Collections.Generic.SortedList`2",
                "System.Collections.Generic.List`1",
                "System.Collections.Generic.GenericComparer`1",
                "System.Collections.Generic.ObjectComparer`1"
            };
            private static readonly string[] allowedAssemblies = { "mscorlib", "System" };

            /// <summary>
            /// For a SortedList of string to List of string, the split yields the outer name, each
            /// "System.String, mscorlib, ..." argument, lone "," separators, empty strings between
            /// brackets, and pieces such as ", mscorlib, ..." that begin with a comma, including
            /// the one made from the appended assembly name.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName) {
                // The comparer entries are needed because a serialized SortedList carries its
                // comparer object along with the data.
                // Split at the brackets, each generic argument ("name, assembly, ...") is checked too.
                foreach (string part in (typeName + "], " + assemblyName).Split('[', ']')) {
                    // Within a part, names[0] is the type name and names[1] the assembly name; a
                    // part starting with a comma has an empty name, so only its assembly is
                    // checked.
                    string[] names = part.Split(',');
                    // Any name or assembly not in the lists aborts deserialization, which the
                    // callers' catch blocks report as a failed load.
                    if (names[0].Trim() != "" && Array.IndexOf(allowedTypes, names[0].Trim()) < 0
                        || part != "," && names.Length > 1 && Array.IndexOf(allowedAssemblies, names[1].Trim()) < 0)
                        throw new SerializationException("Unexpected type in data file: " + typeName);
                }
                // Returning null lets the formatter resolve the type normally. The only purpose
                // here is to reject names outside the lists.
                return null;
            }
        }


        public static void SetMainForm(formMain form) {
            masterForm = form;
        }

        /// <summary>
        /// Opens a user-chosen database, replaces both lists with its contents and remembers its
        /// path for saving and for LoadLast.
        /// </summary>
        public static void LoadData() {
            try {
                OpenFileDialog loadFileDialog = new OpenFileDialog();
                loadFileDialog.Title = "Open a data file";
                loadFileDialog.Filter = "Movie Database | *.dba";
                loadFileDialog.InitialDirectory = defaultPath;

                if(loadFileDialog.ShowDialog() != DialogResult.Cancel) {
                    //Load and deserialize
                    using (FileStream loadFileStream = (FileStream)loadFileDialog.OpenFile())
                    {
                        BinaryFormatter binformData = new BinaryFormatter();
                        binformData.Binder = new MovieDataBinder();
                        // Each stored list is expected to hold the code at index 0 and the link at
                        // index 1, as SaveData writes them.
                        SortedList<string, List<string>> combinedData = (SortedList<string, List<string>>)binformData.Deserialize(loadFileStream);

                        //destructure 2D list
                        movieData = new SortedList<string, string>();
                        movieURLs = new SortedList<string, string>();
                        foreach(KeyValuePair<string, List<string>> kvp in combinedData) {
                            // Keys come from a SortedList, so Add never meets a duplicate here; a
                            // value list shorter than two throws and ends in the error message.
                            movieData.Add(kvp.Key, kvp.Value[0]);
                            movieURLs.Add(kvp.Key, kvp.Value[1]);
                        }

                        // Set only after every entry is copied, so a failed read does not change
                        // where SaveData writes.
                        filePath = loadFileStream.Name;
                        SetLastLoad(filePath);
                    }
                    fileLoaded = true;
                    masterForm.UpdateButtons();
                }
            } catch {
                MessageBox.Show("Unable to load file", "Error", MessageBoxButtons.OK);
            }
        }

        public static void CreateData() {
            try {
                SaveFileDialog createFileDialog = new SaveFileDialog();
                createFileDialog.Title = "Create a data file";
                createFileDialog.Filter = "Movie Database | *.dba";
                createFileDialog.FileName = "movieData";
                createFileDialog.InitialDirectory = defaultPath;

                if(createFileDialog.ShowDialog() != DialogResult.Cancel) {
                    using (FileStream createFileStream = (FileStream)createFileDialog.OpenFile())
                    {
                        // Clearing happens only once the target file is open, so a failed create
                        // leaves the current data alone.
                        movieData.Clear();
                        movieURLs.Clear();

                        //create an empty 2D list to store nothing in a file
                        SortedList<string, List<string>> combinedData = new SortedList<string, List<string>>();

                        //serialize a new data file
                        BinaryFormatter binformData = new BinaryFormatter();
                        // The empty list produces a file that the load routines read as zero
                        // entries.
                        binformData.Serialize(createFileStream, combinedData);

                        filePath = createFileStream.Name;
                        SetLastLoad(filePath);
                    }
                    fileLoaded = true;
                    masterForm.UpdateButtons();
                }
            } catch(Exception e) {
                MessageBox.Show("Couldn't create file", "Error: " + e.ToString(), MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Writes both lists back into the current file as one SortedList keyed by title, each
        /// value holding the code and then the link.
        /// </summary>
        public static void SaveData()
        {
            try
            {
                // FileMode.Open requires the file to exist, so saving only works after LoadData,
                // CreateData or LoadLast has set filePath.
                using (FileStream saveFileStream = new FileStream(filePath, FileMode.Open))
                {
                    //destructure 2D list from dictionaries
                    SortedList<string, List<string>> combinedData = new SortedList<string, List<string>>();
                    for(int i = 0; i < movieData.Count; i++) {
                        // ElementAt(i) on both lists relies on them holding the same keys in the
                        // same sorted order; with titles "A" and "B", index 1 pairs B's code with
                        // B's link.
                        combinedData[movieData.ElementAt(i).Key] = new List<string> { movieData.ElementAt(i).Value, movieURLs.ElementAt(i).Value };
                    }

                    BinaryFormatter binFormData = new BinaryFormatter();
                    binFormData.Serialize(saveFileStream, combinedData);
                }
            }
            catch
            {
                MessageBox.Show("Unable to save file", "Error", MessageBoxButtons.OK);
            }
        }

        //saves the path of the most recently loaded file in lastLoad.dba
        private static void SetLastLoad(string path) {
            // FileMode.Create overwrites the earlier path, so only the latest file is remembered.
            using (FileStream lastFileStream = new FileStream(lastFilePath, FileMode.Create)) {
                BinaryFormatter lastBinData = new BinaryFormatter();
                lastBinData.Serialize(lastFileStream, path);
            }
        }

        //Checks and attempts to open lastLoad.dba
        public static void LoadLast() {
            // Asks only when the remembered-path file exists; answering No leaves no file loaded.
            if(File.Exists(lastFilePath) && MessageBox.Show("Would you like to load the previously loaded database?", "Load last file?", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                try {
                    using (FileStream reloadFileStream = new FileStream(lastFilePath, FileMode.Open)) {
                        BinaryFormatter reloadBinData = new BinaryFormatter();
                        reloadBinData.Binder = new MovieDataBinder();
                        // The stored path passes the binder as a plain string; if the database it
                        // names is gone, opening it throws and the outer message is shown.
                        using (FileStream lastFileStream = new FileStream((string)reloadBinData.Deserialize(reloadFileStream), FileMode.Open)) {
                            LoadData(lastFileStream);
                        }
                    }
                } catch {
                    MessageBox.Show("Unable to open last file", "Error", MessageBoxButtons.OK);
                }
            }
        }

        //Loads named FileStream into data
        public static void LoadData(FileStream fs) {
            // Unlike the dialog version, this overload does not call SetLastLoad, and it reports
            // its own errors, so they never reach LoadLast's catch.
            try {
                BinaryFormatter binData = new BinaryFormatter();
                binData.Binder = new MovieDataBinder();
                SortedList<string, List<string>> combinedData = (SortedList<string, List<string>>)binData.Deserialize(fs);

                //destructure 2D list
                movieData = new SortedList<string, string>();
                movieURLs = new SortedList<string, string>();
                foreach (KeyValuePair<string, List<string>> kvp in combinedData)
                {
                    movieData.Add(kvp.Key, kvp.Value[0]);
                    movieURLs.Add(kvp.Key, kvp.Value[1]);
                }

                filePath = fs.Name;
                fileLoaded = true;
                masterForm.UpdateButtons();
            } catch {
                MessageBox.Show("Unable to load file", "Error", MessageBoxButtons.OK);
            }
        }

        //Deletes contents of movieData and movieURL lists
        public static void ClearDatabase() {
            // The emptied lists are written straight into the current file.
            if(MessageBox.Show("Are you sure you want to delete all contents of your database? This cannot be undone.", "Confirm", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                movieData = new SortedList<string, string>();
                movieURLs = new SortedList<string, string>();
                SaveData();
            }
        }

        //Reads a .csv file into movieData
        public static void ImportCSV() {
            // Reads one entry per line, with the quoted title first and the code second; the
            // entries replace the whole database and every link starts empty.
            OpenFileDialog importFileDialog = new OpenFileDialog();
            importFileDialog.Title = "Import CSV database";
            importFileDialog.Filter = "Comma-separated values file | *.csv";
            importFileDialog.InitialDirectory = defaultPath;

            if(importFileDialog.ShowDialog() != DialogResult.Cancel) {
                try {
                    using (StreamReader csvReader = new StreamReader(importFileDialog.OpenFile())) {
                        SortedList<string, string> tempData = new SortedList<string, string>();
                        while(!csvReader.EndOfStream) {
                            //split each line at quotations, remove unnecessary segments, and add to data
                            String[] line = csvReader.ReadLine().Split('"');
                            // The line "Big Fish","012345" splits at quotes into "", Big Fish,
                            // ",", 012345 and "", and dropping the empty and lone-comma pieces
                            // leaves the title and the code; a line without quotes stays one
                            // piece.
                            List<string> parts = new List<string>();
                            for(int i = 0; i < line.Length; i++) {
                                parts.Add(line[i]);
                            }
                            // Remove drops only the first match, so the loop repeats until every
                            // such piece is gone.
                            while(parts.Contains("")) {
                                parts.Remove("");
                            }
                            while(parts.Contains(",")) {
                                parts.Remove(",");
                            }
                            //if data doesn't already exist, add it to sorted list
                            if(parts.Count > 0 && !tempData.ContainsKey(parts[0]))
                            {
                                // A line with only one piece uses it as both title and code; an
                                // unquoted line a,b gets "a,b" for both. A repeated title keeps
                                // its first line.
                                if (parts.Count == 1)
                                {
                                    tempData.Add(parts[0], parts[0]);
                                }
                                else
                                {
                                    tempData.Add(parts[0], parts[1]);
                                }
                            }
                        }
                        // The lists are swapped only after the whole file is read, so a read
                        // failure leaves the old data in place.
                        movieData = tempData;
                        movieURLs = new SortedList<string, string>();
                        foreach(KeyValuePair<string, string> kvp in tempData) {
                            movieURLs.Add(kvp.Key, "");
                        }
                        // Writes into the current database file, not the CSV.
                        SaveData();
                    }
                } catch(Exception e) {
                    MessageBox.Show("Unable to import data: " + e.ToString(), "Error", MessageBoxButtons.OK);
                }
            }
        }

        //main method for getting a single URL. Presents WebBrowser and waits for it to complete.
        public static void GetSingleURL(Form_TrailerViewer form, string upc) {
            trailerViewerForm = form;

            //Get the movie title from the code
            string title = movieData.ElementAt(movieData.IndexOfValue(upc)).Key;
            // The title is found by value, so the first title in sorted order with that code is
            // used; an unknown code makes IndexOfValue return -1 and ElementAt throw.
            urlTitle = title;

            //set up and send navigation to web browser
            //the previous lookup's browser is done with
            if (wb != null)
                wb.Dispose();
            // The result arrives later on this thread in Document_Completed, so this method
            // returns before any link is found.
            wb = new WebBrowser();
            wb.DocumentCompleted += Document_Completed;
            // The title is URL-encoded for the query string, so '&', '#' and '+' stay in it and
            // spaces become '+': "Big Fish" searches for Big+Fish+official+trailer.
            title = WebUtility.UrlEncode(title);
            wb.Navigate(YTPREFIX + title + "+official+trailer");
        }

        public static void FindURLs() {
            // Searches again for every title, replacing links already found.
            FindURLs(movieData.Keys.ToList());
        }

        public static void FindURLsForEmpty() {
            // Only titles whose link is the empty string, as left by ImportCSV or ClearURLs.
            FindURLs(movieURLs.Where(kvp => kvp.Value == "").Select(kvp => kvp.Key).ToList());
        }

        //looks up the titles one after another: each lookup starts on the main form's thread, and this one waits for it
        private static void FindURLs(List<string> titles) {
            // A background thread keeps the wait off the UI thread, which must stay free to run
            // the browser and raise DocumentCompleted.
            new Thread(() => {
                foreach(string title in titles) {
                    // GetSingleURL takes a code, so the title is turned into its code here and
                    // back into a title there.
                    masterForm.Invoke((Action)(() => GetSingleURL(null, movieData[title])));
                    // Blocks until Document_Completed calls Set; the event resets itself, so each
                    // Set releases one wait.
                    findUrlBlock.WaitOne();
                }
                // Shown once every title has been tried, whether or not links were found.
                masterForm.Invoke((Action)(() => MessageBox.Show("Trailer search completed!", "Success", MessageBoxButtons.OK)));
            }) { IsBackground = true }.Start();
        }

        //Deletes every trailer link, keeping titles and codes
        public static void ClearURLs() {
            if(MessageBox.Show("Are you sure you want to delete all trailer links? This cannot be undone.", "Confirm", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                foreach(string title in movieData.Keys) {
                    // The keys remain, so a later FindURLsForEmpty searches every title.
                    movieURLs[title] = "";
                }
                SaveData();
            }
        }

        // When the document is done completing, read the webpage for any potential match links, and return the first match found.
        private static void Document_Completed(object sender, WebBrowserDocumentCompletedEventArgs e) {
            //search page for anchor tag
            HtmlElementCollection links = wb.Document.GetElementsByTagName("a");
            // Stays null when no anchor on the page has a watch link.
            String urlOut = null;
            foreach(HtmlElement link in links) {
                // Takes the first matching anchor in document order; a link ending in /watch?v=abc
                // is stored ending in /v/abc.
                if (link.GetAttribute("href").Contains("/watch?v=")) {
                    urlOut = link.GetAttribute("href");
                    break;
                }
            }
            //if null, we haven't found what we're looking for
            if(urlOut != null) {
                //strip the watch piece from the URL
                urlOut = urlOut.Replace("watch?v=", "v/");
                //add the URL to the URL list
                movieURLs.Remove(urlTitle);
                // Remove then Add replaces the title's link or adds it if missing, and each found
                // link is saved at once.
                movieURLs.Add(urlTitle, urlOut);

                //save the changes
                SaveData();
            }
            //a lookup that no viewer started belongs to FindURLs, which waits for it
            if(trailerViewerForm == null) {
                // Releases FindURLs for the next title, whether or not a link was found.
                findUrlBlock.Set();
            }
            else if(urlOut != null) {
                // The viewer is given the title, whose link has just been stored.
                trailerViewerForm.SetWaiting();
                trailerViewerForm.PlayVideo(urlTitle);
            }
            else {
                trailerViewerForm.SetNotFound();
            }
        }

        //merges new entries from another database file
        public static void AppendData() {
            // Adds entries from another database without changing existing ones, then saves into
            // the current file.
            OpenFileDialog appendFileDialog = new OpenFileDialog();
            appendFileDialog.Title = "Update from database file";
            appendFileDialog.Filter = "Database file|*.dba";
            appendFileDialog.InitialDirectory = defaultPath;

            if (appendFileDialog.ShowDialog() != DialogResult.Cancel)
            {
                try
                {
                    //Load and deserialize
                    using (FileStream appendFileStream = (FileStream)appendFileDialog.OpenFile())
                    {
                        BinaryFormatter binformData = new BinaryFormatter();
                        binformData.Binder = new MovieDataBinder();
                        SortedList<string, List<string>> combinedData = (SortedList<string, List<string>>)binformData.Deserialize(appendFileStream);

                        //destructure 2D list
                        foreach (KeyValuePair<string, List<string>> kvp in combinedData)
                        {
                            // An entry is skipped when its title or its code is already present; a
                            // new title carrying an existing code is left out.
                            if(movieData.IndexOfKey(kvp.Key) < 0 && movieData.IndexOfValue(kvp.Value[0]) < 0) {
                                movieData.Add(kvp.Key, kvp.Value[0]);
                                movieURLs.Add(kvp.Key, kvp.Value[1]);
                            }
                        }
                        SaveData();

                        MessageBox.Show("Import completed!", "Success", MessageBoxButtons.OK);
                    }
                }
                catch
                {
                    MessageBox.Show("Unable to update", "Failure", MessageBoxButtons.OK);
                }
            }
        }
    }
}
