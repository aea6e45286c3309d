/*
 * Renames every file ending in ".core" under a folder tree, cutting that extension off on disk.
 */
using Core.Logging;
using System;
using System.IO;
using UnityEngine;

namespace Core.Commons.Util
{
    public static class CoreFileUtil
    {
        private static readonly string CORE_EXTENSION = ".core";

        private static ICoreLogger logger = CoreLoggerFactory.GetLogger("Core.Commons.Util.CoreFileUtil");

        /// <summary>
        /// Recurses into subfolders first, then renames files at this level; a folder that does not
        /// exist is skipped without error. Example: "a/b.txt.core" loses five characters and
        /// becomes "a/b.txt". File.Move throws if that target already exists.
        /// </summary>
        public static void RemoveCoreExtension(string folder)
        {
            if (Directory.Exists(folder))
            {
                string[] directories = Directory.GetDirectories(folder);
                foreach (string d in directories)
                {
                    RemoveCoreExtension(d);
                }
                string[] files = Directory.GetFiles(folder);
                foreach (string f in files)
                {
                    if (f.EndsWith(CORE_EXTENSION))
                    {
                        string newFileName = f.Substring(0, f.Length - CORE_EXTENSION.Length);
                        logger.Debug("Renaming: \n from - " + f + "\n to - " + newFileName);
                        File.Move(f, newFileName);
                    }
                }
            }
        }

        public static void CreateFoldersWithAssetDatabase(string path)
        {
        }
    }
}
