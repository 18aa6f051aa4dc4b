/*
 * Collects image file paths and writes them as the pages of one multi-page TIFF, with each page's
 * JPEG bytes embedded as a single JPEG-compressed strip. Call Add, AddRange and SetRotation before
 * Save. Save reads every file, keeps only those that GDI+ identifies as JPEG, rotates and
 * re-encodes them when asked, and records each path as succeeded or failed for GetSuccessFiles and
 * GetFailedFiles. SaveOld builds the file through the GDI+ TIFF encoder with LZW compression
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace TiffConverter
{
    class Tiff
    {
        /// <summary>
        /// Clockwise turns applied to every page in Save; NONE keeps the original JPEG bytes.
        /// </summary>
        public enum ROTATION
        {
            NONE = 0,
            CW_90 = 90,
            CW_180 = 180,
            CW_270 = 270,
        }

        /// <summary>
        /// Per-page data kept between reading and writing: the size in pixels, the resolution
        /// reported by GDI+, and the JPEG bytes written as the strip.
        /// </summary>
        public class JPEG_INFO
        {
            public uint width;		//이미지 width정보 저장
            public uint length;		//이미지 length의 정보 저장
            public uint xres;		//가로 dot per inch
            public uint yres;		//세로 dot per inch
            public byte[] raw;
        }

        /// <summary>
        /// Applies to all pages of the next Save.
        /// </summary>
        ROTATION m_rotation = ROTATION.NONE;
        /// <summary>
        /// m_files holds pages in the order they were added. Save and SaveOld append to the result
        /// lists and never clear them, so an instance that is reused also reports earlier results.
        /// </summary>
        List<string> m_files = new List<string>();
        List<string> m_successFiles = new List<string>();
        List<string> m_failedFiles = new List<string>();

        public Tiff()
        {
        }

        public void Add(string filename)
        {
            m_files.Add(filename);
        }

        public void AddRange(string[] filenames)
        {
            m_files.AddRange(filenames);
        }

        public void SetRotation(ROTATION rotation)
        {
            m_rotation = rotation;
        }

        /// <summary>
        /// Writes all readable JPEG inputs as pages of one TIFF, in input order. The output is
        /// built in memory and written to disk only after every page is laid out.
        /// </summary>
        public void Save(string filename)
        {
            List<JPEG_INFO> list = new List<JPEG_INFO>();

            foreach (string f in m_files)
            {
                bool success = false;

                // A source that cannot be opened, such as a missing or locked file, counts as failed.
                try
                {
                    using (FileStream fs = new FileStream(f, FileMode.Open, FileAccess.Read))
                    {
                        byte[] rawFile = new byte[fs.Length];
                        // The whole file is read first, so the stored bytes are exactly the bytes
                        // that GDI+ decoded.
                        fs.Read(rawFile, 0, (int)fs.Length);

                        using (Image image = Image.FromStream(new MemoryStream(rawFile)))
                        {
                            // RawFormat reflects the content, not the extension, so a JPEG named
                            // .png succeeds and a PNG named .jpg fails.
                            if (ImageFormat.Jpeg.Equals(image.RawFormat))
                            {
                                success = true;

                                switch (m_rotation)
                                {
                                    case ROTATION.CW_90:
                                        image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                                        break;
                                    case ROTATION.CW_180:
                                        image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                                        break;
                                    case ROTATION.CW_270:
                                        image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                        break;
                                }

                                // Rotation changes only the in-memory bitmap, so the bitmap is
                                // re-encoded as JPEG to replace the bytes that get embedded.
                                // Unrotated pages keep their original bytes.
                                if (m_rotation != ROTATION.NONE)
                                {
                                    using (MemoryStream ms = new MemoryStream())
                                    {
                                        image.Save(ms, ImageFormat.Jpeg);
                                        rawFile = ms.ToArray();
                                    }
                                }

                                JPEG_INFO info = new JPEG_INFO();
                                // These values are read after rotation, so a 90 or 270 degree turn
                                // swaps width and height; for example, 800x600 becomes 600x800.
                                info.width = (uint)image.Width;
                                info.length = (uint)image.Height;
                                // Resolution is cut to whole dots per inch, so 72.5 becomes 72,
                                // and it is written later as that numerator over 1.
                                info.xres = (uint)image.HorizontalResolution;
                                info.yres = (uint)image.VerticalResolution;
                                info.raw = rawFile;
                                list.Add(info);
                            }
                        }
                    }
                }
                catch { }

                if (success)
                    m_successFiles.Add(f);
                else
                    m_failedFiles.Add(f);
            }

            // With no usable page, no file is written and any existing output stays; every input
            // is already in the failed list.
            if (list.Count == 0)
                return;

            MemoryStream output_ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(output_ms);

            // offset tracks the byte position of the IFD being written, and the first IFD follows
            // the 8-byte header directly.
            uint offset = 8; // tiff file header size(8)
            // Must equal the number of rows in ifeValues, because it is written as the entry count
            // and also sizes the IFD.
            ushort count = 14; // tag count

            // write Tiff Header
            // 엔디안 : 18761[LSB] or 19789[MSB]
            if (BitConverter.IsLittleEndian)
                writer.Write(0x2A4949);
            else writer.Write(0x4D4D002A);

            writer.Write(offset);	//첫 오프셋위치 저장

            // write Tiff Image File Directory
            for (int i = 0; offset > 0; i++)
            {
                // The loop has no count test. It ends when the last page sets offset to 0, so list
                // must not be empty, which the early return ensures.
                uint width = list[i].width;
                uint length = list[i].length;
                uint xres = list[i].xres;
                uint yres = list[i].yres;

                // Field Counter
                writer.Write(count);

                // Page 개수만큼 직전 IFD의 Next IFD Position을 offset으로 지정
                offset += 6u + 12u * count;

                // define Image File Entry(IFE) values
                uint[,] ifeValues = new uint[,]
                {
                    {   0x00FE,   4,    1,          0	        },  /* new sub file type - 0: full resolution, 1: reduced resolution, 2: single page of multi page, 3: transparency mask */
                    {   0x0100,   4,	1,          width	    },  /* image width */
                    {   0x0101,   4,	1,          length      },  /* image height */
                    {   0x0102,   3,	3,          offset	    },  /* bits per sample - offset value */
                    {   0x0103,   3,	1,          7	        },  /* compression type - 1: uncompression, 7: jpeg compression */
                    {   0x0106,   3,	1,          6	        },  /* photo metrics   - 2: photo says image is RGB, 6: image is YCbCr */
                    {   0x0111,	  4,	1,          offset + 22 },  /* strip offsets */
                    {   0x0115,	  3,	1,			3	        },  /* sample per pixel */
                    {   0x0116,	  4,	1,			length	    },  /* rows per strip */
                    {   0x0117,	  4,	1,			(uint)list[i].raw.Length	},  /* strip byte counts - jpg file size */
                    {   0x011A,	  5,	1,			offset + 6	},  /* X resolution offset */
                    {   0x011B,	  5,	1,			offset + 14	},  /* Y resolution offset */
                    {   0x011C,	  3,	1,			1		    },  /* planar configuration - 1: chunky, 2: planar */
                    {   0x0128,	  3,	1,			2		    }   /* Resolution Unit -- 1: Nothing, 2: inch, 3: centimeter */
                };

                // write IFE
                for (int j = 0; j < ifeValues.GetLength(0); j++)
                {
                    // Each entry takes 12 bytes: tag and type as 16-bit values, then count and
                    // value as 32-bit values. This matches the 6 plus 12 per entry used to size
                    // the IFD.
                    writer.Write((ushort)ifeValues[j, 0]);
                    writer.Write((ushort)ifeValues[j, 1]);
                    writer.Write(ifeValues[j, 2]);
                    writer.Write(ifeValues[j, 3]);
                }

                // Next IFD offset
                if (i == list.Count - 1)
                {
                    // A next-IFD offset of zero ends the page chain and also ends the for loop.
                    offset = 0;
                }
                else
                {
                    // After the IFD come 6 bytes of bits per sample, 8 for X resolution, 8 for Y
                    // resolution and then the JPEG, hence 22. For example, the first IFD at 8 with
                    // 14 entries has its value area at 8 + 6 + 168 = 182, X at 188, Y at 196 and
                    // the JPEG at 204, and a 1000-byte JPEG puts the next IFD at 1204.
                    offset = (22 + (uint)list[i].raw.Length) + offset;
                }

                writer.Write(offset);

                // Value
                writer.Write((ushort)8);
                writer.Write((ushort)8);
                writer.Write((ushort)8);
                // Each resolution is written as a RATIONAL, numerator and then a denominator of 1,
                // in the order the X and Y entries point to.
                writer.Write(xres);
                writer.Write(1);
                writer.Write(yres);
                writer.Write(1);
                // The JPEG is stored whole as one strip covering every row, which is why rows per
                // strip equals the height.
                writer.Write(list[i].raw);
            }

            // An existing file is replaced. If deleting or creating it throws, the exception
            // reaches the caller after the success and failure lists are already filled.
            if (File.Exists(filename))
                File.Delete(filename);

            using (FileStream output = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                output_ms.WriteTo(output);
            }

            // Closing the writer also closes the memory stream, after its contents have been
            // copied to the file.
            writer.Close();
        }

        /// <summary>
        /// A second way to save, using the GDI+ TIFF encoder. The first accepted file opens a
        /// multi-frame LZW file, later files are appended as pages, and a flush closes it. Files
        /// are accepted by a .jpg or .jpeg extension, not by their content.
        /// </summary>
        public void SaveOld(string filename)
        {
            ImageCodecInfo myImageCodecInfo = null;
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            // If several encoders report image/tiff, the last one wins; if none does,
            // myImageCodecInfo stays null.
            for (int i = 0; i < encoders.Length; i++)
            {
                if (encoders[i].MimeType == "image/tiff")
                {
                    myImageCodecInfo = encoders[i];
                }
            }

            System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.SaveFlag;

            Bitmap bitmap = null;
            bool firstPage = true;
            foreach (string f in m_files)
            {
                // Until some file saves as the first page, each file is tried as the first page,
                // so a bad first file does not stop later files from starting the TIFF.
                if (firstPage)
                {
                    try
                    {
                        if (!(f.ToUpper().EndsWith(@".JPG") || f.ToUpper().EndsWith(@".JPEG")))
                            throw new Exception();

                        // A page whose save failed is released before the next file is tried.
                        if (bitmap != null)
                            bitmap.Dispose();
                        // This bitmap stays open after saving, because every later SaveAdd appends
                        // through it.
                        bitmap = Image.FromFile(f) as Bitmap;

                        EncoderParameters encoderParams = new EncoderParameters(2);
                        encoderParams.Param[0] = new EncoderParameter(myEncoder, (long)EncoderValue.MultiFrame);
                        encoderParams.Param[1] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)EncoderValue.CompressionLZW);

                        bitmap.Save(filename, myImageCodecInfo, encoderParams);
                        firstPage = false;
                        m_successFiles.Add(f);
                    }
                    catch
                    {
                        m_failedFiles.Add(f);
                    }
                }
                else
                {
                    try
                    {
                        if (!(f.ToUpper().EndsWith(@".JPG") || f.ToUpper().EndsWith(@".JPEG")))
                            throw new Exception();

                        using (Image image = Image.FromFile(f))
                        {
                            try
                            {
                                EncoderParameters encoderParams = new EncoderParameters(2);
                                encoderParams.Param[0] = new EncoderParameter(myEncoder, (long)EncoderValue.FrameDimensionPage);
                                encoderParams.Param[1] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)EncoderValue.CompressionLZW);

                                // Appends this file as a new frame of the file that the first
                                // page's Save opened.
                                bitmap.SaveAdd(image, encoderParams);
                                m_successFiles.Add(f);
                            }
                            catch
                            {
                                m_failedFiles.Add(f);
                            }
                        }
                    }
                    catch
                    {
                        m_failedFiles.Add(f);
                    }
                }
            }

            // Closes the multi-frame file once a first page was saved.
            if (!firstPage)
            {
                EncoderParameters encoderParams = new EncoderParameters(1);
                encoderParams.Param[0] = new EncoderParameter(myEncoder, (long)EncoderValue.Flush);
                bitmap.SaveAdd(encoderParams);
            }

            if (bitmap != null)
                bitmap.Dispose();
        }

        /// <summary>
        /// Returns an array copy, so callers cannot change the instance's lists.
        /// </summary>
        public string[] GetSuccessFiles()
        {
            return m_successFiles.ToArray();
        }

        public string[] GetFailedFiles()
        {
            return m_failedFiles.ToArray();
        }
    }
}
