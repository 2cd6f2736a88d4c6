/*
 * Builds the folder trees of a mail-conversion form and keeps their selection and check state in
 * step. For the six category tabs, PopulateCategoryTree walks each loaded source's folder list and
 * sorts folders by container class. AddFolderPathNodes turns each folder's path into nested nodes
 * and records the folder in a per-category list. For the source-folder tree, the Refresh, Build
 * and AddRoot methods clear it, add a root and walk the disk recursively, filling sourceFolders in
 * pre-order. Every control access is routed through Invoke when needed, so the tree builders can
 * run on a worker thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Win32;
using MRG.Controls.UI;

namespace CymeFen
{
    public partial class CymeFen : Form
    {
        /// <summary>
        /// Fills one category tree from sourceFileListData. Each source adds a root node labelled
        /// with its path, and each folder is tested against the category. Exceptions for a single
        /// folder, or for a whole source, are swallowed, so the loop goes on with the next one.
        /// </summary>
        private void PopulateCategoryTree(string category, TreeView treeView)
        {
            foreach (sourceFileList source in sourceFileListData)
            {
                try
                {
                    // currentSourcePath and sourceFolders are shared fields. AddFolderPathNodes
                    // strips currentSourcePath from each folder path, so it must be set before any
                    // folder of this source is added.
                    currentSourcePath = source.FilePath;
                    sourceFolders = source.FolderList;
                    // The root is added before the null check. A source without a folder list
                    // still shows as an empty root, and ExpandAll is skipped for it.
                    TreeNode rootNode = treeView.Nodes.Add(currentSourcePath);
                    if (sourceFolders == null)
                    {
                        continue;
                    }

                    foreach (clsFolderList folder in sourceFolders)
                    {
                        try
                        {
                            // The category is compared with looked-up strings. The value for key
                            // 48226 selects the catch-all branch; each later branch selects one
                            // class of folder.
                            if (category == WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(48226))
                            {
                                if (folder.FullPath != null)
                                {
                                    // A null FullPath skips the folder quietly. A null folderInfo
                                    // or ContainerClass throws, and the empty catch below drops
                                    // only that folder.
                                    string containerClass = folder.folderInfo.ContainerClass.ToLower();
                                    // A folder reaches otherFolders only when its lower-cased
                                    // class contains none of the five values for keys 28736,
                                    // 28446, 28662, 28604 and 28526. These are the same substrings
                                    // the specific branches below test for.
                                    if (!containerClass.Contains(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28736))
                                        && !containerClass.Contains(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28446))
                                        && !containerClass.Contains(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28662))
                                        && !containerClass.Contains(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28604))
                                        && !containerClass.Contains(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28526)))
                                    {
                                        AddFolderPathNodes(rootNode, folder, otherFolders);
                                    }
                                }
                            }
                            else if (category == WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28736))
                            {
                                // Each specific branch passes a class substring and a target list.
                                // The category for 28426 matches class 28446, and the category for
                                // 48212 matches class 28662; the other branches reuse the category
                                // key as the class key.
                                AddFolderIfClassMatches(rootNode, folder, WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28736), mailFolders);
                            }
                            else if (category == WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28426))
                            {
                                AddFolderIfClassMatches(rootNode, folder, WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28446), calendarFolders);
                            }
                            else if (category == WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(48212))
                            {
                                AddFolderIfClassMatches(rootNode, folder, WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28662), contactFolders);
                            }
                            else if (category == WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28604))
                            {
                                AddFolderIfClassMatches(rootNode, folder, WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28604), taskFolders);
                            }
                            else if (category == WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28526))
                            {
                                AddFolderIfClassMatches(rootNode, folder, WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28526), noteFolders);
                            }
                        }
                        catch
                        {
                        }
                    }
                    // ExpandAll runs over the whole tree after each source, so roots from earlier
                    // sources are expanded again too.
                    treeView.ExpandAll();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Adds the folder only when it has a path and its lower-cased container class contains
        /// containerClassPart. A null folderInfo or ContainerClass throws to the caller's catch.
        /// </summary>
        private void AddFolderIfClassMatches(TreeNode rootNode, clsFolderList folder, string containerClassPart, List<clsFolderList> categoryFolders)
        {
            if (folder.FullPath != null && folder.folderInfo.ContainerClass.ToLower().Contains(containerClassPart))
            {
                AddFolderPathNodes(rootNode, folder, categoryFolders);
            }
        }

        /// <summary>
        /// Creates or reuses one node per path segment under rootNode, then records the folder in
        /// categoryFolders. For example, with FullPath "C:\src\Inbox\Sub" and currentSourcePath
        /// "C:\src", the segments are "Inbox" and "Sub". Their node keys become "Inbox\" and
        /// "Inbox\Sub\".
        /// </summary>
        private void AddFolderPathNodes(TreeNode rootNode, clsFolderList folder, List<clsFolderList> categoryFolders)
        {
            const char separator = '\\';
            string key = "";
            TreeNode currentNode = null;
            // Replace removes every occurrence of the source path, not only a leading one. The
            // remainder normally begins with a backslash, which yields the empty first segment
            // skipped below.
            string relativePath = folder.FullPath.Replace(currentSourcePath, "");

            foreach (string part in relativePath.Split(separator))
            {
                if (part == "")
                {
                    continue;
                }

                try
                {
                    // The key holds the whole relative path so far, not just the segment name. Two
                    // folders with the same name under different parents therefore get different
                    // keys.
                    key = key + part + separator;
                    int imageIndex = GetFolderImageIndex(part, folder.folderInfo.ContainerClass);
                    // Find searches all descendants of rootNode by node Name. A segment created
                    // for an earlier folder is reused, and the walk continues from it.
                    TreeNode[] found = rootNode.Nodes.Find(key, true);
                    if (found.Length == 0)
                    {
                        // A new segment hangs off rootNode only while no earlier segment has been
                        // found or created. After that it nests under the last node reached.
                        if (currentNode == null)
                        {
                            currentNode = rootNode.Nodes.Add(key, part, imageIndex, imageIndex);
                        }
                        else
                        {
                            currentNode = currentNode.Nodes.Add(key, part, imageIndex, imageIndex);
                        }
                        // Only newly created nodes are checked here; nodes that are reused keep
                        // whatever check state they have.
                        currentNode.Checked = true;
                        // When the folder's existing node has the same FullPath as this new node,
                        // the folder is relinked to this tree's node. FullPath joins node texts
                        // with the tree's PathSeparator, starting from the root's source-path
                        // text. A null folder.TreeNode throws into the empty catch after the node
                        // has been added.
                        if (folder.TreeNode.FullPath == currentNode.FullPath)
                        {
                            folder.TreeNode = currentNode;
                        }
                    }
                    else
                    {
                        currentNode = found[0];
                    }
                }
                catch
                {
                }
            }
            // The folder is recorded even if some segments failed. A folder passed twice would be
            // listed twice.
            categoryFolders.Add(folder);
        }

        private void treeMail_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // GkO1TBRfpu is cleared before the selected folder's items are shown. The other
                // five AfterSelect handlers follow the same pattern for their trees, and any error
                // is shown in a message box.
                GkO1TBRfpu = false;
                ShowFolderMessages(treeMail.SelectedNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void treeCalendar_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                GkO1TBRfpu = false;
                ShowFolderMessages(treeCalendar.SelectedNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void treeContacts_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                GkO1TBRfpu = false;
                ShowFolderMessages(treeContacts.SelectedNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void treeTasks_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                GkO1TBRfpu = false;
                ShowFolderMessages(treeTasks.SelectedNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void treeNotes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                GkO1TBRfpu = false;
                ShowFolderMessages(treeNotes.SelectedNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void treeOthers_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                GkO1TBRfpu = false;
                ShowFolderMessages(treeOthers.SelectedNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void treeMail_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // BeginUpdate and EndUpdate suspend repainting while CheckChildNodes pushes the new
            // check state down the subtree. The same wrapper is repeated for each of the six
            // trees.
            treeMail.BeginUpdate();
            CheckChildNodes(e.Node, e.Node.Checked);
            treeMail.EndUpdate();
        }

        private void treeCalendar_AfterCheck(object sender, TreeViewEventArgs e)
        {
            treeCalendar.BeginUpdate();
            CheckChildNodes(e.Node, e.Node.Checked);
            treeCalendar.EndUpdate();
        }

        private void treeContacts_AfterCheck(object sender, TreeViewEventArgs e)
        {
            treeContacts.BeginUpdate();
            CheckChildNodes(e.Node, e.Node.Checked);
            treeContacts.EndUpdate();
        }

        private void treeTasks_AfterCheck(object sender, TreeViewEventArgs e)
        {
            treeTasks.BeginUpdate();
            CheckChildNodes(e.Node, e.Node.Checked);
            treeTasks.EndUpdate();
        }

        private void treeNotes_AfterCheck(object sender, TreeViewEventArgs e)
        {
            treeNotes.BeginUpdate();
            CheckChildNodes(e.Node, e.Node.Checked);
            treeNotes.EndUpdate();
        }

        private void treeOthers_AfterCheck(object sender, TreeViewEventArgs e)
        {
            treeOthers.BeginUpdate();
            CheckChildNodes(e.Node, e.Node.Checked);
            treeOthers.EndUpdate();
        }

        /// <summary>
        /// Resets treeSourceFolders on the UI thread and then rebuilds it from disk. Errors during
        /// the reset or the rebuild are shown in a message box.
        /// </summary>
        private void RefreshEmlFolderTree(string path)
        {
            try
            {
                // This method may be called from a worker thread. In that case the clear and
                // enable run through Invoke; otherwise they run directly.
                if (treeSourceFolders.InvokeRequired)
                {
                    treeSourceFolders.Invoke((MethodInvoker)delegate
                    {
                        treeSourceFolders.Nodes.Clear();
                        treeSourceFolders.Enabled = true;
                    });
                }
                else
                {
                    treeSourceFolders.Nodes.Clear();
                    treeSourceFolders.Enabled = true;
                }
                BuildEmlFolderTree();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Adds one root node for the chosen directory, walks it, and then, whether or not the
        /// directory existed, resets the progress bar and expands the root on the UI thread.
        /// </summary>
        private void BuildEmlFolderTree()
        {
            TreeNode rootNode = null;
            // The root folder depends on emlRootKind. A missing directory leaves the tree empty but
            // still resets the progress value.
            string rootPath = emlRootKind == WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(45500) ? emlRootPath : emlOtherRootPath;

            if (Directory.Exists(rootPath))
            {
                if (treeSourceFolders.InvokeRequired)
                {
                    // Invoke blocks until the delegate has run, so rootNode is already assigned
                    // when the walk below reads it.
                    treeSourceFolders.Invoke((MethodInvoker)delegate
                    {
                        rootNode = treeSourceFolders.Nodes.Add(rootPath);
                    });
                }
                else
                {
                    rootNode = treeSourceFolders.Nodes.Add(rootPath);
                }

                try
                {
                    // StartSourceFolders runs before AddEmlRootFolder begins appending entries to
                    // sourceFolders.
                    StartSourceFolders();
                    AddEmlRootFolder(rootPath, rootNode);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            // The return after Invoke keeps the direct-call code below from touching the controls
            // off the UI thread.
            if (treeSourceFolders.InvokeRequired)
            {
                treeSourceFolders.Invoke((MethodInvoker)delegate
                {
                    progressBar.Value = 0;
                    if (rootNode != null)
                    {
                        rootNode.Expand();
                    }
                });
                return;
            }

            progressBar.Value = 0;
            if (rootNode != null)
            {
                rootNode.Expand();
            }
        }

        private void AddEmlRootFolder(string path, TreeNode rootNode)
        {
            try
            {
                clsFolderList rootFolder = new clsFolderList();
                rootFolder.TreeNode = rootNode;
                // The root entry goes into the list before its subfolders. The list therefore ends
                // up as the root followed by a depth-first walk. sourceFolders must already hold a
                // list; otherwise the catch below swallows the error and nothing under the root is
                // listed.
                sourceFolders.Add(rootFolder);
                // The recursive walk finishes first; only then is the root expanded and made the
                // selected node.
                EMLPopulateFolderTreeView(path, rootNode);

                if (treeSourceFolders.InvokeRequired)
                {
                    treeSourceFolders.Invoke((MethodInvoker)delegate
                    {
                        if (rootNode != null)
                        {
                            rootNode.Expand();
                            treeSourceFolders.SelectedNode = rootNode;
                        }
                    });
                }
                else if (rootNode != null)
                {
                    rootNode.Expand();
                    treeSourceFolders.SelectedNode = rootNode;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Depth-first walk of one directory level. For each subdirectory it creates a node with
        /// image index 0, records a clsFolderList entry for it, attaches the node under parentNode
        /// and recurses into it.
        /// </summary>
        public void EMLPopulateFolderTreeView(string directoryValue, TreeNode parentNode)
        {
            try
            {
                string[] directories = Directory.GetDirectories(directoryValue);
                foreach (string directory in directories)
                {
                    try
                    {
                        // The node text is whatever follows the last backslash, so "D:\mail\Inbox"
                        // gives "Inbox".
                        string folderName = directory.Substring(directory.LastIndexOf('\\') + 1);
                        TreeNode folderNode = new TreeNode(folderName);
                        folderNode.ImageIndex = 0;
                        folderNode.StateImageIndex = 0;
                        folderNode.SelectedImageIndex = 0;

                        clsFolderList folder = new clsFolderList();
                        folder.TreeNode = folderNode;
                        // The entry is added before recursing, so sourceFolders lists each folder
                        // ahead of all its descendants.
                        sourceFolders.Add(folder);

                        // The node is built on the calling thread; only attaching it to the
                        // visible tree is marshalled through Invoke.
                        if (treeSourceFolders.InvokeRequired)
                        {
                            treeSourceFolders.Invoke((MethodInvoker)delegate
                            {
                                parentNode.Nodes.Add(folderNode);
                            });
                        }
                        else
                        {
                            parentNode.Nodes.Add(folderNode);
                        }

                        // Every error from the recursive call stops here, so the other
                        // subdirectories are still walked. An access-denied listing inside that
                        // call is handled by its own outer catch, which puts the placeholder under
                        // the child node.
                        try
                        {
                            EMLPopulateFolderTreeView(directory, folderNode);
                        }
                        catch
                        {
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // This catch covers only the steps before the recursion: building the
                        // node, recording it and attaching it. It adds a placeholder node with the
                        // text looked up for key 48322.
                        if (treeSourceFolders.InvokeRequired)
                        {
                            treeSourceFolders.Invoke((MethodInvoker)delegate
                            {
                                parentNode.Nodes.Add(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(48322));
                            });
                        }
                        else
                        {
                            parentNode.Nodes.Add(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(48322));
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                // GetDirectories was denied for directoryValue itself, so the loop never ran and
                // the placeholder stands in for its contents. Other exception types propagate to
                // the caller.
                if (treeSourceFolders.InvokeRequired)
                {
                    treeSourceFolders.Invoke((MethodInvoker)delegate
                    {
                        parentNode.Nodes.Add(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(48322));
                    });
                }
                else
                {
                    parentNode.Nodes.Add(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(48322));
                }
            }
        }

        /// <summary>
        /// Same reset as RefreshEmlFolderTree, but it rebuilds through BuildFolderTree.
        /// </summary>
        private void RefreshFolderTree(string path)
        {
            try
            {
                if (treeSourceFolders.InvokeRequired)
                {
                    treeSourceFolders.Invoke((MethodInvoker)delegate
                    {
                        treeSourceFolders.Nodes.Clear();
                        treeSourceFolders.Enabled = true;
                    });
                }
                else
                {
                    treeSourceFolders.Nodes.Clear();
                    treeSourceFolders.Enabled = true;
                }
                BuildFolderTree();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BuildFolderTree()
        {
            TreeNode rootNode = null;

            // This works the same way as the message-file tree above, but it is rooted at
            // folderTreeRootPath and filled by EMLPopulateFolderTreeView.
            if (Directory.Exists(folderTreeRootPath))
            {
                if (treeSourceFolders.InvokeRequired)
                {
                    treeSourceFolders.Invoke((MethodInvoker)delegate
                    {
                        rootNode = treeSourceFolders.Nodes.Add(folderTreeRootPath);
                    });
                }
                else
                {
                    rootNode = treeSourceFolders.Nodes.Add(folderTreeRootPath);
                }

                try
                {
                    StartSourceFolders();
                    AddRootFolder(folderTreeRootPath, rootNode);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            // Same finishing step as the message-file tree: the progress bar returns to zero, and
            // the root, if one was added, is expanded on the UI thread.
            if (treeSourceFolders.InvokeRequired)
            {
                treeSourceFolders.Invoke((MethodInvoker)delegate
                {
                    progressBar.Value = 0;
                    if (rootNode != null)
                    {
                        rootNode.Expand();
                    }
                });
                return;
            }

            progressBar.Value = 0;
            if (rootNode != null)
            {
                rootNode.Expand();
            }
        }

        /// <summary>
        /// Takes the same steps as AddEmlRootFolder. It records the root, walks the directory with
        /// EMLPopulateFolderTreeView, then expands and selects the root on the UI thread.
        /// </summary>
        private void AddRootFolder(string path, TreeNode rootNode)
        {
            try
            {
                clsFolderList rootFolder = new clsFolderList();
                rootFolder.TreeNode = rootNode;
                // As with the other root, this entry precedes its subfolders in sourceFolders. Errors
                // are swallowed, so a failure leaves a partly filled tree.
                sourceFolders.Add(rootFolder);
                EMLPopulateFolderTreeView(path, rootNode);

                if (treeSourceFolders.InvokeRequired)
                {
                    treeSourceFolders.Invoke((MethodInvoker)delegate
                    {
                        if (rootNode != null)
                        {
                            rootNode.Expand();
                            treeSourceFolders.SelectedNode = rootNode;
                        }
                    });
                }
                else if (rootNode != null)
                {
                    rootNode.Expand();
                    treeSourceFolders.SelectedNode = rootNode;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
