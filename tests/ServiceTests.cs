/*
 * Tests the built service end to end. Each test makes a fresh Service folder with its own config
 * lines and drops JPEGs or other files into the input folder. It then starts mono-service, waits
 * until that folder is empty, and checks the TIFF names and page sizes, the log or config.ini. One
 * test loads the Tiff class by reflection and never starts the service.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using NUnit.Framework;

namespace Tests
{
    /// <summary>
    /// The service's jobs, run by the built TiffConverter.exe under mono-service.
    /// </summary>
    [TestFixture]
    public class ServiceTests
    {
        /// <summary>
        /// Each test sets this as its first step, and TearDown deletes its folder.
        /// </summary>
        Service service;

        [TearDown]
        public void TearDown()
        {
            // The service runs from inside service.Dir. Stop waits until the lock file is gone, so
            // the next test's mono-service does not refuse to start.
            Service.Stop();
            Directory.Delete(service.Dir, true);
        }

        [Test]
        public void OneTiffTakesEveryJpegInNameOrderAndMovesOtherFilesAside()
        {
            service = new Service("SAVE_ONE_TIFF=True", "USE_GROUP_BY_FILENAME=False");
            Service.Jpeg(service.New + "/b_1.jpg", 30, 10);
            Service.Jpeg(service.New + "/a_2.jpg", 10, 20);
            Service.Jpeg(service.New + "/c.jpg", 40, 40);
            File.WriteAllText(service.New + "/notes.txt", "not an image");

            service.Start();
            service.WaitForConversion();

            // Sorted by name the JPEGs are a_2, b_1, c, so the single TIFF is named a_2 with pages
            // 10x20, 30x10, 40x40; notes.txt goes to the No folder.
            Assert.AreEqual(new[] { "a_2.tiff" }, service.Outputs());
            Assert.AreEqual(new[] { new Size(10, 20), new Size(30, 10), new Size(40, 40) }, Service.Pages(service.Tiff + "/a_2.tiff"));
            Assert.AreEqual(new[] { "notes.txt" }, Directory.GetFiles(service.No).Select(Path.GetFileName).ToArray());
        }

        [Test]
        public void GroupByFilenameMakesOneTiffPerNameBeforeTheFirstUnderscore()
        {
            service = new Service("SAVE_ONE_TIFF=True", "USE_GROUP_BY_FILENAME=True");
            Service.Jpeg(service.New + "/A12_2.jpg", 20, 10);
            Service.Jpeg(service.New + "/A12_1.jpg", 10, 10);
            Service.Jpeg(service.New + "/B7_x_1.jpg", 30, 30);

            service.Start();
            service.WaitForConversion();

            // B7_x_1 is cut at its first underscore into group B7. Within A12 the pages follow
            // name order, 10x10 then 20x10, though A12_2 was written first.
            Assert.AreEqual(new[] { "A12.tiff", "B7.tiff" }, service.Outputs());
            Assert.AreEqual(new[] { new Size(10, 10), new Size(20, 10) }, Service.Pages(service.Tiff + "/A12.tiff"));
            Assert.AreEqual(new[] { new Size(30, 30) }, Service.Pages(service.Tiff + "/B7.tiff"));
        }

        [Test]
        public void EachFileBecomesItsOwnTiffWhenNotSavingOne()
        {
            service = new Service("SAVE_ONE_TIFF=False", "USE_GROUP_BY_FILENAME=True");
            Service.Jpeg(service.New + "/A12_1.jpg", 10, 20);
            Service.Jpeg(service.New + "/A12_2.jpg", 30, 10);

            service.Start();
            service.WaitForConversion();

            // With SAVE_ONE_TIFF off, each JPEG keeps its own name even though grouping is on.
            Assert.AreEqual(new[] { "A12_1.tiff", "A12_2.tiff" }, service.Outputs());
            Assert.AreEqual(new[] { new Size(30, 10) }, Service.Pages(service.Tiff + "/A12_2.tiff"));
        }

        [Test]
        public void Rotation90SwapsWidthAndHeight()
        {
            service = new Service("ROTATION=90");
            Service.Jpeg(service.New + "/a.jpg", 40, 20);

            service.Start();
            service.WaitForConversion();

            // A 40x20 source turned a quarter turn gives a 20x40 page.
            Assert.AreEqual(new[] { new Size(20, 40) }, Service.Pages(service.Tiff + "/a.tiff"));
        }

        [Test]
        public void ANewBatchOfTheSameCountWaitsAFullIntervalAfterAConversion()
        {
            service = new Service("USE_LOG=True");
            Service.Jpeg(service.New + "/a.jpg", 10, 10);
            service.Start();
            service.WaitForConversion();
            Service.Jpeg(service.New + "/b.jpg", 10, 10);
            service.WaitForConversion();

            List<string> log = service.Log().ToList();
            // The two lines just before the last one ending in 변환 시작 must both count one file. If
            // that line is at index 7, indexes 5 and 6 are checked.
            int converting = log.FindLastIndex(l => l.EndsWith("변환 시작"));
            Assert.AreEqual(new[] { "대상 : 1개", "대상 : 1개" }, log.GetRange(converting - 2, 2));
        }

        [Test]
        public void AFailedSaveLeavesTheFilesAndPollingGoesOn()
        {
            service = new Service("USE_LOG=True");
            service.Start();
            // Removing the TIFF folder after Start makes the first save fail while a.jpg stays in
            // the input folder.
            Directory.Delete(service.Tiff);
            Service.Jpeg(service.New + "/a.jpg", 10, 10);

            // A 대상 line after a 변환 시작 line shows polling went on after the failure. Only then is
            // the folder restored for a retry.
            Service.WaitFor(() => service.Log().SkipWhile(l => !l.EndsWith("변환 시작")).Skip(1).Any(l => l.StartsWith("대상")));
            Directory.CreateDirectory(service.Tiff);
            service.WaitForConversion();

            Assert.AreEqual(new[] { "a.tiff" }, service.Outputs());
        }

        [Test]
        public void AMissingSourceCountsAsFailedAndTheOthersAreSaved()
        {
            service = new Service();
            Type type = Type.GetType("TiffConverter.Tiff, TiffConverter");
            object tiff = Activator.CreateInstance(type);
            Service.Jpeg(service.New + "/b.jpg", 10, 20);
            // a.jpg is never written, so GetFailedFiles must report it while out.tiff still gets
            // b.jpg's one page.
            type.GetMethod("AddRange").Invoke(tiff, new object[] { new[] { service.New + "/a.jpg", service.New + "/b.jpg" } });
            type.GetMethod("Save").Invoke(tiff, new object[] { service.Dir + "/out.tiff" });

            Assert.AreEqual(new[] { service.New + "/a.jpg" }, type.GetMethod("GetFailedFiles").Invoke(tiff, null));
            Assert.AreEqual(new[] { new Size(10, 20) }, Service.Pages(service.Dir + "/out.tiff"));
        }

        [Test]
        public void StartCompletesConfigAndWritesTheDayLog()
        {
            service = new Service("USE_LOG=true", "ROTATION=abc");

            service.Start();

            // USE_LOG=true comes back as True, ROTATION=abc as 0, and the omitted flags default to
            // True and False.
            Assert.AreEqual(new[] { "1", "True", "False", "True", service.New, service.Tiff, service.No, "0" },
                new[] { "POLLING_TIME_SEC", "SAVE_ONE_TIFF", "USE_GROUP_BY_FILENAME", "USE_LOG", "NEW_DIR_PATH", "TIFF_DIR_PATH", "NO_IMAGE_DIR_PATH", "ROTATION" }.Select(service.Read));
            Service.WaitFor(() => service.Log().Contains("ROTATION=0"));
        }
    }
}
