/*
 * Checks BuildProps with xUnit: Props holds the embedded settings, and SaveBuildProps writes them
 * to BuildProps.xml in the working directory as XML that XmlSerializer reads back. Version and
 * FullVersionStr are built from the four revision fields, and every Windows check returns false
 * when not running on Windows.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace Ixledor.Tests
{
    public class BuildPropsTests
    {
        [Fact]
        public void PropsLoadsEmbeddedSettings()
        {
            Assert.Equal("https://example.com/", BuildProps.Props.baseUrl);
            Assert.Equal(new Version(1, 0, 0, 0), BuildProps.Props.Version);
        }

        [Fact]
        public void SaveBuildPropsWritesPropsToWorkingDirectory()
        {
            // Setting a non-default value on the shared Props shows that the saved file reflects
            // the live instance, and the change stays visible to later tests in the same process.
            BuildProps.Props.subFolder = "saved";
            // Deleting first means the file read below must come from this call, and File.Delete
            // does not throw when the file is missing.
            File.Delete("BuildProps.xml");
            BuildProps.SaveBuildProps();
            BuildProps saved;
            using (StreamReader sr = new StreamReader("BuildProps.xml"))
            {
                saved = (BuildProps)new XmlSerializer(typeof(BuildProps)).Deserialize(sr);
            }
            Assert.Equal("saved", saved.subFolder);
            Assert.Equal(BuildProps.Props.baseUrl, saved.baseUrl);
            Assert.Equal(BuildProps.Props.Version, saved.Version);
        }

        [Fact]
        public void VersionIsMajorMinorBugFixSvn()
        {
            BuildProps props = new BuildProps { thisMajorRev = 4, thisMinorRev = 3, thisBugFixRev = 2, thisSVNRev = 1 };
            Assert.Equal(new Version(4, 3, 2, 1), props.Version);
            Assert.Equal("4.3.2.1", props.FullVersionStr);
        }

        [Fact]
        public void WindowsChecksAreFalseOffWindows()
        {
            Assert.NotEqual(PlatformID.Win32NT, Environment.OSVersion.Platform);
            Assert.False(BuildProps.IsAtLeastXP());
            Assert.False(BuildProps.IsAtLeastVista());
            Assert.False(BuildProps.IsAtLeastWin7());
            Assert.False(BuildProps.IsXP());
            Assert.False(BuildProps.IsVista());
            Assert.False(BuildProps.IsWin7());
        }
    }
}
