/*
 * Experiments with memory-mapped files in three separate ways. A console routine exchanges
 * booleans with other processes through a named map guarded by a named mutex. A timing routine
 * reads a file in fixed-size chunks through views of one mapping, and a pair of form-style
 * handlers open a 10 MB named map and rewind its view stream.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO.MemoryMappedFiles;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;

namespace ImageSpec.Tools
{


    /// <summary>
    /// One chunk produced by SpiltFile: its byte offset in the source file, its bytes, and its
    /// length, which equals Buffer.Length.
    /// </summary>
    public class MappedFile
    {
        public long Offset { get; set; }
        public byte[] Buffer { get; set; }
        public long FileSize { get; set; }
    }

    class MemoryMappedTest
    {
        // 含有动画效果的图像  
        Image bmp;
        // 使用内存映射文件  
        MemoryMappedFile memoryFile;
        // 用于访问内存映射文件的数据流  
        MemoryMappedViewStream stream;
        // 定义内存映射文件的大小  
        private const int FileSize = 1048576 * 10;

        /// <summary>
        /// Creates a 1 MB map named testmap and writes one boolean at offset 0, then waits for two
        /// Enter presses while other processes are expected to add theirs. After retaking the mutex
        /// it reads the first three bytes back as booleans labelled A, B and C. The map exists only
        /// while this using block keeps it open.
        /// </summary>
        public static void Test()
        {
            using (var mmf = MemoryMappedFile.CreateNew("testmap", 1024 * 1024))
            {
                bool mutexCreated;
                // Requests initial ownership so that the first write is done before ReleaseMutex
                // lets other holders of the same name in.
                Mutex mutex = new Mutex(true, "testmapmutex", out mutexCreated);
                using (MemoryMappedViewStream stream = mmf.CreateViewStream())
                {
                    BinaryWriter writer = new BinaryWriter(stream);
                    writer.Write(true);
                }
                mutex.ReleaseMutex();

                Console.WriteLine("Start Process B and press ENTER to continue.");
                Console.ReadLine();
                Console.WriteLine("Start Process C and press ENTER to continue.");
                Console.ReadLine();
                mutex.WaitOne();

                using (MemoryMappedViewStream stream = mmf.CreateViewStream())
                {
                    BinaryReader reader = new BinaryReader(stream);
                    Console.WriteLine("Process A says: {0}", reader.ReadBoolean());
                    Console.WriteLine("Process B says: {0}", reader.ReadBoolean());
                    Console.WriteLine("Process C says: {0}", reader.ReadBoolean());
                }
                mutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// portionSize is given in megabytes, and values of 2048 or more overflow the int product.
        /// A 25 MB file with portionSize 10 gives ceil(25 / 10) = 3 portions of 10, 10 and 5 MB.
        /// The whole loop body runs under one lock, so iterations read one at a time and add chunks
        /// in whatever order they run, with each entry keeping its Offset; only the elapsed
        /// milliseconds are printed.
        /// </summary>
        public static void SpiltFile(string srcFile, int portionSize)
        {
            FileInfo srcfileInfo = new FileInfo(srcFile);
            long fileToRead = srcfileInfo.Length;
            object locker = new object();
            MemoryMappedViewAccessor mmf_reader = null;
            List<MappedFile> mappedFiles = new List<MappedFile>();
            long fileSize;

            portionSize = portionSize * 1024 * 1024;
            long portionNum = (long)Math.Ceiling(fileToRead * 1.0 / portionSize);
            mmf_reader = null;
            Stopwatch stopwatch = Stopwatch.StartNew();
            stopwatch.Start();
            fileSize = 0L;
            using (MemoryMappedFile mmf = MemoryMappedFile.CreateFromFile(srcFile, FileMode.Open, "xyz", fileToRead))
            {
                Parallel.For(0L, portionNum, (i, ParallelLoopState) =>
                {
                    lock (locker)
                    {
                        // The last portion is the remainder; fileSize is shared across iterations,
                        // and the lock keeps its value consistent.
                        fileSize = Math.Min(portionSize, fileToRead - portionSize * i);
                        if (fileSize > 0L)
                        {
                            using (MemoryMappedViewAccessor mmfreade = mmf_reader = mmf.CreateViewAccessor(i * portionSize, fileSize, MemoryMappedFileAccess.Read))
                            {
                                byte[] buffer = new byte[fileSize];
                                mmf_reader.ReadArray(0, buffer, 0, (int)fileSize);
                                mappedFiles.Add(new MappedFile { Offset = (i) * portionSize, Buffer = buffer, FileSize = fileSize });
                            }
                        }
                    }
                });
            }
            stopwatch.Stop();
            Console.WriteLine(stopwatch.ElapsedMilliseconds);
        }
        // 初始化内存文件  
        private void InitMemoryMappedFile()
        {
            // Opens the named map if another process created it, otherwise creates it at 10 MB; on
            // failure the message is shown and stream stays null.
            try
            {
                memoryFile = MemoryMappedFile.CreateOrOpen(
                    "UseMMFBetweenProcess2", FileSize);
                stream = memoryFile.CreateViewStream();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        // 关闭已经打开的内存文件  
        private void DisposeMemoryMappedFile()
        {
            // Closes the view before disposing the map it belongs to; each null check lets this
            // run after a failed init.
            if (stream != null)
            {
                stream.Close();
            }
            if (memoryFile != null)
            {
                memoryFile.Dispose();
            }
        }

        // 保存图像数据到文件  
        private void SaveToMMF()
        {
            try
            {
                // Without a successful InitMemoryMappedFile, stream is null, so Seek throws and
                // the catch shows its message.
                stream.Seek(0, SeekOrigin.Begin);
                MessageBox.Show("对象已保存到内存映射文件中");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // 从文件加载图像数据  
        private void LoadFromMMF()
        {
            try
            {
                stream.Seek(0, SeekOrigin.Begin);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Button handlers forward to SaveToMMF and LoadFromMMF.
        /// </summary>
        private void btnSaveToMMF_Click(object sender, EventArgs e)
        {
            SaveToMMF();
        }

        private void btnLoadFromMMF_Click(object sender, EventArgs e)
        {
            LoadFromMMF();
        }
    }
}
