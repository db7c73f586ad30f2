/*
 * Persists purchase results as XML files in one directory so they can be picked up and processed
 * later, and hands out transaction IDs that continue above the highest ID already on disk. A
 * static mutex serializes file operations across threads. The per-instance _inproc map, keyed by
 * file name, marks claimed records: writeOffline claims or releases one, readOffline claims and
 * returns a random unclaimed file, and deleteOffline removes the file and then its claim. Files
 * that fail to parse are renamed with an ERROR- prefix and skipped afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using System.Configuration;

namespace ZENLEVIO.Client.Purchase
{
    
    public class TransactionStore
    {
        static int _lastTransactionId = 0;
        /// <summary>
        /// Created already owned by the thread running the static constructor, so no other thread
        /// gets disk access until the startup scan releases it.
        /// </summary>
        static Mutex _diskMut = new Mutex(true);

        static TransactionStore() {

            // Scans every file, not just *.xml; an unreadable one makes ReadOffline return null
            // after renaming it, so pce.Request throws and the catch skips it.
            string[] fnames = Directory.GetFiles(purchDir);
            int maxId = 0;
            foreach (string fname in fnames) {
                int val;
                try {
                    PurchaseCompleteEventArgs pce = ReadOffline(fname);
                    val = pce.Request.TransactionId;
                }
                catch {
                    continue;
                }
                if (val > maxId)
                    maxId = val;
            }
            // Example: files holding IDs 3 and 7 leave 7 here, so the first NextTransactionId
            // returns 8; with no readable files the first ID is 1.
            _lastTransactionId = maxId;
            _diskMut.ReleaseMutex();
        
        }

        public TransactionStore() {
            _inproc = new Dictionary<string, PurchaseCompleteEventArgs>();
            _rng = new System.Random();
        }

        private static string purchDir { // the directory path where offline files are written/read
            // this path should be restricted to assure the user cannot simply delete files.
            get {
                // Falls back to "offline", which is resolved against the current directory; the
                // trailing separator is added because callers concatenate the file name directly.
                string path = (ConfigurationManager.AppSettings ["purchaseOfflineDir"] ?? "offline");
                if (!path.EndsWith(Path.DirectorySeparatorChar.ToString())) 
                    path += Path.DirectorySeparatorChar;
                // Creating the directory on demand keeps Directory.GetFiles from failing on a
                // first run.
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Gets the next transaction ID
        /// </summary>
        public static int NextTransactionId {
            get {
                // Interlocked.Increment returns the new value, so concurrent callers each get a
                // distinct ID.
                return Interlocked.Increment(ref _lastTransactionId);
            }
        }

        internal void writeOffline(PurchaseCompleteEventArgs req, bool inprocFlag) {
            string fname = TransactionStore.purchDir + req.OfflineFileName;

            // inprocFlag true claims the record so readOffline will not hand it out while it is in
            // use; false drops an existing claim.
            lock (_inproc) {
                if (_inproc.ContainsKey(req.OfflineFileName)) {
                    if (!inprocFlag) {
                        _inproc.Remove(req.OfflineFileName);
                    }
                }
                else {
                    if (inprocFlag) {
                        _inproc.Add(req.OfflineFileName, req);
                    }
                }
            }

            try {
                _diskMut.WaitOne();

                StreamWriter writer = null;
                try {
                    writer = System.IO.File.CreateText(fname);
                    // The runtime type is used, so a VoidCompleteEventArgs gets its own root
                    // element; ReadOffline relies on this to pick the matching serializer.
                    XmlSerializer ser = new XmlSerializer(req.GetType());
                    ser.Serialize(writer, req);
                }
                catch (Exception ex) {
                    // Write failures are only logged; the caller gets no error and the file may be
                    // missing or partial.
                    PurchaseManager.Log ("writeOffline exception: {0}", ex.ToString());
                }
                finally {
                    if (writer != null)
                        writer.Close();
                }
            }
            finally {
                _diskMut.ReleaseMutex();
            }

        }

        private Random _rng;

        private void swap(int[] a, int i, int j) {
            // Equal indexes return early; with an empty array _rng.Next(0) yields 0 for both, so
            // the shuffle below never indexes past the end.
            if (i == j)
                return;
            int tmp = a[i];
            a[i] = a[j];
            a[j] = tmp;
        }

        private Dictionary<string, PurchaseCompleteEventArgs> _inproc;

        internal PurchaseCompleteEventArgs readOffline() {
            try {
                
                _diskMut.WaitOne();
                string[] fnames = Directory.GetFiles(purchDir, "*.xml");
                
                // sort into random order
                int[] indexes = new int[fnames.Length];
                for (int i = 0; i < indexes.Length; i++)
                    indexes[i] = i;
                for (int i = 0; i < 1000; i++)
                    swap (indexes, _rng.Next(indexes.Length), _rng.Next(indexes.Length));

                for (int i = 0; i < indexes.Length; i++) {
                    string fname = fnames[indexes[i]];
                    // Skips files that ReadOffline has already renamed with the ERROR- prefix.
                    if (fname.Contains("ERROR")) {
                        continue;
                    }

                    PurchaseCompleteEventArgs pce = ReadOffline(fname);
                    if (pce == null)
                        continue;

                    // Returns the first record not already claimed and claims it under its file
                    // name; null comes back when every readable file is claimed or none exist.
                    if (!_inproc.ContainsKey(pce.OfflineFileName)) {
                        _inproc.Add(pce.OfflineFileName, pce);
                        return pce;
                    }
                }
            }
            catch (Exception ex) {
                PurchaseManager.Log ("readOffline Exception: {0}", ex.ToString());
                return null;
            }
            finally {
                _diskMut.ReleaseMutex();
            }

            return null;
        }

        private static PurchaseCompleteEventArgs ReadOffline(string fname) {
            // Tries the base type first; a void file has a different root element, which makes
            // Deserialize throw InvalidOperationException and leads to the second attempt.
            XmlSerializer ser = new XmlSerializer(typeof(PurchaseCompleteEventArgs));
            PurchaseCompleteEventArgs pce = null;

            try {
                using (StreamReader reader = new StreamReader(fname)) {
                    pce = (PurchaseCompleteEventArgs)ser.Deserialize(reader);
                    pce.OfflineFileName = Path.GetFileName(fname);
                }
            }
            catch (InvalidOperationException) {
                try {
                    ser = new XmlSerializer(typeof(VoidCompleteEventArgs));
                    using (StreamReader reader = new StreamReader(fname)) {
                        pce = (VoidCompleteEventArgs)ser.Deserialize(reader);
                        pce.OfflineFileName = Path.GetFileName(fname);
                    }
                }
                catch (Exception ex) {
                    StreamWriter writer = null;
                    try {
                        // The exception text is appended to the bad file, then the file is renamed
                        // with an ERROR- prefix so readOffline skips it; a failed rename is
                        // ignored.
                        writer = File.AppendText(fname);
                        writer.WriteLine("\r\nException-----------------------");
                        writer.WriteLine(ex.ToString());
                    }
                    finally {
                        if (writer != null)
                            writer.Close();
                    }

                    try {
                        File.Move(fname, Path.Combine(Path.GetDirectoryName(fname), "ERROR-" + Path.GetFileName(fname)));
                    }
                    catch { }
                    
                    pce = null;
                }
            }
            catch (Exception ex2) {
                StreamWriter writer = null;
                try {
                    writer = File.AppendText(fname);
                    writer.WriteLine("\r\nException-----------------------");
                    writer.WriteLine(ex2.ToString());
                }
                finally {
                    if (writer != null)
                        writer.Close();
                }

                try {
                    File.Move(fname, Path.Combine(Path.GetDirectoryName(fname), "ERROR-" + Path.GetFileName(fname)));
                }
                catch { }
                
                pce = null;
            }

            return pce;
        }

        internal void deleteOffline(PurchaseCompleteEventArgs pce) {
            try {
                _diskMut.WaitOne();

                // The file is deleted before the claim is dropped, so no readOffline call can find
                // the file still present yet unclaimed.
                string fname = purchDir + pce.OfflineFileName;
                System.IO.File.Delete(fname);
           
            }
            catch (Exception ex) {
                PurchaseManager.Log ("writeOffline exception: {0}", ex.ToString());
            }
            finally {
                _diskMut.ReleaseMutex();
            }
            lock (_inproc) {
                if (_inproc.ContainsKey(pce.OfflineFileName))
                    _inproc.Remove(pce.OfflineFileName);
            }

        }
    }
}
