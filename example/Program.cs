using ListFoldersAndFiles;

// Each line is the name, a tab, then the full path; the tests parse this format.
foreach (var item in Operation.GetAllFoldersAndFiles())
{
    System.Console.WriteLine(item.Name + "\t" + item.FullName);
}
