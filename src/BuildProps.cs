/*
 * Loads build settings (download URLs, file names, a subfolder and revision numbers) from an XML
 * resource embedded in the executing assembly and exposes them as one lazily created instance
 * through Props. The first read of Props runs LoadBuildProps. Any failure there leaves a default
 * instance with null strings and zero revisions, so Props never returns null. SaveBuildProps
 * writes that same instance to BuildProps.xml in the current working directory. Version packs the
 * four revision fields, and the static checks compare the running OS version against the Windows
 * XP, Vista and 7 thresholds.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace Ixledor
{
    /// <summary>
    /// Single Location to store properties used to help build the code
    /// </summary>
    public class BuildProps
    {
        /// <summary>
        /// The same name serves as the manifest resource suffix when loading and as the relative
        /// output path when saving.
        /// </summary>
        private static String BUILDPROPS_FILENAME = "BuildProps.xml";

        /// <summary>
        /// XmlSerializer maps each public field to an element of the same name, so renaming a field
        /// stops existing XML from filling it.
        /// </summary>
        public String baseUrl;
        public String newsUrl;
        public String newsFile;

        public String bannerUri;
        public String bannerFile;

        public String updatesUrl;
        public String updatesFile;

        public String usageUrl;
        public String usageFile;

        public String subFolder;

        /// <summary>
        /// These feed Version as major, minor, build and revision, and a negative value makes the
        /// System.Version constructor throw.
        /// </summary>
        public int thisMajorRev;
        public int thisMinorRev;
        public int thisBugFixRev;
        public int thisSVNRev;
        public bool thisSVNMods;

        private static BuildProps BuildPropsSingleton = null;
        public static BuildProps Props
        {
            get
            {
                // The load runs only while the cached instance is null, and LoadBuildProps sets it
                // on both its success and failure paths.
                if (BuildPropsSingleton == null)
                    LoadBuildProps();
                return BuildPropsSingleton;
            }
        }

        // Class BuildProps members
        public BuildProps()
        {
        }

        private static void LoadBuildProps()
        {
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(BuildProps));
                Assembly _assembly = Assembly.GetExecutingAssembly();
                // The resource name is the root namespace "Ixledor." joined to the file name, so
                // renaming the file or namespace makes this stream null and the load falls to the
                // catch below.
                Stream theStream = _assembly.GetManifestResourceStream("Ixledor." + BUILDPROPS_FILENAME);
                StreamReader sr = new StreamReader(theStream);
                BuildPropsSingleton = (BuildProps)xs.Deserialize(sr);
                //if we don't deserialize an existing file, then create a new object
                if (BuildPropsSingleton == null)
                {
                    BuildPropsSingleton = new BuildProps();
                }
            }
            catch (System.Exception e)
            {
                // The error goes only to the console, and the defaults replace whatever the failed
                // load produced.
                Console.WriteLine(e.ToString());
                BuildPropsSingleton = new BuildProps();
            }
        }

        public static void SaveBuildProps()
        {
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(BuildProps));
                TextWriter tw = new StreamWriter(BUILDPROPS_FILENAME);
                // Reading Props here loads the embedded values first if nothing has read them yet,
                // so a save without prior edits writes those values out.
                xs.Serialize(tw, Props);
                tw.Close();
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }


        public String FullVersionStr
        {
            get
            {
                return Version.ToString();
            }
        }

        public System.Version Version
        {
            get
            {
                return new System.Version(thisMajorRev, thisMinorRev, thisBugFixRev, thisSVNRev);
            }
        }

        /// <summary>
        /// Any version from 5.1 up to below 6.0 counts, so 5.2 also returns true.
        /// </summary>
        public static bool IsXP()
        {
            try
            {
                if (IsAtLeastXP() && !IsAtLeastVista())
                {
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }
        public static bool IsVista()
        {
            try
            {
                if (IsAtLeastVista() && !IsAtLeastWin7())
                {
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }
        /// <summary>
        /// No upper bound, so 6.2 or 10.0 as reported by OSVersion also returns true.
        /// </summary>
        public static bool IsWin7()
        {
            try
            {
                if (IsAtLeastWin7())
                {
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }
        public static bool IsAtLeastXP()
        {
            try
            {
                // This version leaves the revision undefined, and undefined parts compare lower,
                // so 5.1.2600 is greater than or equal to it.
                System.Version windows_xp = new System.Version("5.1.0"); // Operating System version for Windows XP is 5.1.0
                System.Version current_os = System.Environment.OSVersion.Version;
                // A non-NT platform returns false even when its version number is high enough.
                if (current_os >= windows_xp && System.Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }
        public static bool IsAtLeastVista()
        {
            try
            {
                System.Version windows_vista = new System.Version("6.0.0");// Operating System version for Windows Vista is 6.0.0
                System.Version current_os = System.Environment.OSVersion.Version;
                // Vista and later pass, so IsXP excludes them by negating this check.
                if (current_os >= windows_vista && System.Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }
        public static bool IsAtLeastWin7()
        {
            try
            {
                System.Version windows_win7 = new System.Version("6.1.0");// Operating System version for Windows Win7 is 6.1.0
                System.Version current_os = System.Environment.OSVersion.Version;
                if (current_os >= windows_win7 && System.Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }

    }
}
