/*
 * Tree node kinds declared outside any namespace: Folder 0, File 1, SubFile 2.
 */
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using ImageSpec.Tools;

public enum TreeNodeTypes
{
    Folder,
    File,
    SubFile
}
