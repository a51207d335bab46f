using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;

namespace XLDelete2
{
    /// <summary>
    /// Lists the named data streams of one NTFS file, read through the backup API; removing an
    /// entry also tries to delete that stream.
    /// </summary>
    sealed class AlternateStreamCollection : CollectionBase
    {
        internal FileInfo SourceFile;

        /// <summary>
        /// The constructor of the object.  Takes the filename of an alternate file stream container
        /// </summary>
        public AlternateStreamCollection(string containerFile)
        {
            this.SourceFile = new FileInfo(containerFile);
            
            // Streams are read once here; later changes on disk are not picked up.
            ReadStreams();
        }

        /// <summary>
        /// This function reads all the alternate file streams
        /// and streamnames that are attached to an NTFS file
        /// </summary>
        private void ReadStreams()
        {
            //Open the NTFS file for reading
            IntPtr filehandle = WipeHelpers.CreateFile(this.SourceFile.FullName, NativeTypes.AccessFlags.GenericRead, System.IO.FileShare.Read, 0, FileMode.Open, NativeTypes.FileFlags.BackupSemantics, 0);
            
            // If the handle is invalid return as there are no streams
            if (filehandle.ToInt32() == -1)
                return;
            
            int context = 0;
            try
            {
                //Set up buffers & flags
                NativeTypes.BackupStreamHeader sid = new NativeTypes.BackupStreamHeader();	
                int sidSize = Marshal.SizeOf(sid);
                //scan
                bool readSuccess = true;
                int bytesRead;
                
                while (readSuccess)
                {
                    bytesRead = 0;

                    // A short header read ends the scan, since the fields after it would be
                    // meaningless.
                    if (!(readSuccess = WipeHelpers.BackupRead(filehandle, ref sid, sidSize, ref bytesRead, false, false, ref context)) || bytesRead != sidSize)
                    {
                        //Read has failed
                        break;
                    }        

                    //Read the stream
                    if (sid.NameSize > 0)
                    {
                        bytesRead = 0;
                        // NameSize is in bytes; the name is UTF-16, so the char count is half of
                        // it.
                        IntPtr sName = Marshal.AllocHGlobal(sid.NameSize);
                        
                        try
                        {
                            //Read the stream name
                            readSuccess = WipeHelpers.BackupRead(filehandle,
                                sName,
                                sid.NameSize,
                                ref bytesRead,
                                false,
                                false,
                                ref context);

                            //process the stream name
                            char[] c = new char[sid.NameSize / 2];
                            Marshal.Copy(sName, c, 0, c.Length);
                            string name = new string(c);

                            // The name comes as ":name:$DATA"; the text between the first two
                            // colons is kept, e.g. ":s:$DATA" gives "s".
                            int endIndex = name.IndexOf(':', 1);

                            if (endIndex > -1)
                                name = name.Substring(1, endIndex - 1);
                            else
                            {
                                endIndex = name.IndexOf('\0');

                                if (endIndex > -1)
                                    name = name.Substring(1, endIndex - 1);
                            }

                            List.Add(new AlternateStream(this, name, sid.Size.ToInt64()));
                        }
                        catch { } //Nothing to do...simply end
                        finally
                        {
                            Marshal.FreeHGlobal(sName); 
                        }
                        
                    }

                    //Just skip over the stream
                    int lpSeek = 0;
                    int lpHigh = 0;

                    // The stream body is skipped rather than read; the next loop reads the next
                    // header from context.
                    readSuccess = WipeHelpers.BackupSeek(filehandle, sid.Size.LowPart, sid.Size.HighPart, ref lpSeek, ref lpHigh, ref context);
                }  
            }
            catch { }
            finally
            {
                // A read with abort set releases the context that BackupRead allocated.
                int abortRead = 0;
                WipeHelpers.BackupRead(filehandle, IntPtr.Zero, 0, ref abortRead, true, false, ref context);
                WipeHelpers.CloseHandle(filehandle);
            }
        } 

        /// <summary>
        /// Adds a stream to the container
        /// </summary>
        public int Add(string Stream)
        {
            // Size 0 only serves the lookup; equality ignores size, so no duplicate is added.
            AlternateStream item = new AlternateStream(this, Stream, 0);

            int index = List.IndexOf(item);
             
            if (index == -1)
                index = List.Add(item);

            return index;
        }

        /// <summary>
        /// Returns the index of a stream, if stream is not found -1 is returned
        /// </summary>
        public int FindStream(string Stream)
        {
            return List.IndexOf(new AlternateStream(this, Stream, 0));
        }

        /// <summary>
        /// Returns the stream at the index specified.  If the index is a nonexistent index, an exception is thrown
        /// </summary>
        public AlternateStream this[int index]
        {
            get { return (AlternateStream)(List[index]); }
        }

        /// <summary>
        /// Returns the stream by name specified.  If the name is not found null is returned
        /// </summary>
        public AlternateStream this[string name]
        {
            get 
            {
                int index = FindStream(name);

                if (index == -1)
                    return null;

                return (AlternateStream)(List[index]); 
            }
        }

        /// <summary>
        /// Index insertion function which will always ensure that the value inserted is of type AlternateStream, else an InvalidCast exception is thrown
        /// </summary>
        protected override void OnInsert(int index, object value)
        {
            // Rejects non-AlternateStream values so the typed indexers never fail a cast.
            if (!(value is AlternateStream))
                throw new InvalidCastException();
        }

        /// <summary>
        /// Index setting function which will always ensure that the value inserted is of type AlternateStream, else an InvalidCast exception is thrown
        /// </summary>
        protected override void OnSet(int index, object oldValue, object newValue)
        {
            if (!(newValue is AlternateStream))
                throw new InvalidCastException();
        }

        /// <summary>
        /// Used to attempt to delete/remove an ADS (which effectively wipes it)
        /// </summary>
        protected override void OnRemoveComplete(int index, object value)
        {
            try
            {
                AlternateStream stream = (AlternateStream)value;

                if (stream != null)
                    WipeHelpers.DeleteStream(stream);
            }
            catch { }
        }

        #region Implement IEnumerator to support custom iteration among the streams
        /// <summary>
        /// AlternateStream enumerator
        /// </summary>
        public sealed class AlternateStreamEnumerator : IEnumerator
        {
            internal IEnumerator InnerEnumerator;

            public AlternateStreamEnumerator(AlternateStreamCollection streams)
            {
                this.InnerEnumerator = ((IEnumerable)streams).GetEnumerator();
            }

            object IEnumerator.Current
            {
                get { return InnerEnumerator.Current; }
            }

            bool IEnumerator.MoveNext()
            {
                return InnerEnumerator.MoveNext();
            }

            void IEnumerator.Reset()
            {
                InnerEnumerator.Reset();
            }
        }
        #endregion
    }
}
