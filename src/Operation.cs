/*
 * Walks every ready drive breadth-first, collecting the name and full path of each file and
 * subdirectory into one flat list. A growing list of directory paths serves as the work queue, and
 * any directory that throws while being read is skipped with everything beneath it.
 */
using System.Collections.Generic;
using System.IO;

namespace ListFoldersAndFiles
{
    public class Operation
    {
        public static List<FileFolderList> GetAllFoldersAndFiles()
        {
            List<FileFolderList> filefolderlist = new List<FileFolderList>();
            DriveInfo[] allDrives = DriveInfo.GetDrives();
            foreach (DriveInfo driveInfo in allDrives)
            {
                if (driveInfo.IsReady)
                {
                    var root = new List<string>();
                    root.Add(driveInfo.Name);
                    // root.Count is reread each pass, so directories appended below are visited in
                    // turn; the loop ends once no new ones are added.
                    for (int rootCount = 0; rootCount < root.Count; ++rootCount)
                    {

                        // An exception, such as denied access, skips the rest of this directory;
                        // files already added from it stay listed.
                        try
                        {
                            var dropFiles = Directory.GetFiles(root[rootCount], "*.*");

                            foreach (var file in dropFiles)
                            {
                                var f = new FileInfo(file);
                                filefolderlist.Add(new FileFolderList
                                {
                                    Name = f.Name,
                                    FullName = f.FullName
                                });

                            }

                            var subDirs = Directory.GetDirectories(root[rootCount]);
                            root.AddRange(subDirs);
                            foreach (var dir in subDirs)
                            {
                                // FileInfo here only splits a directory path into Name and
                                // FullName.
                                var f = new FileInfo(dir);
                                filefolderlist.Add(new FileFolderList
                                {
                                    Name = f.Name,
                                    FullName = f.FullName
                                });
                            }
                        }
                        catch
                        {
                            
                        }
                    }
                   
                }
            }

            return filefolderlist;
        }
        public class FileFolderList
        {
            public string Name { get; set; }

            public string FullName { get; set; }
        }
    }
}
