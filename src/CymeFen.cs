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
        private void PopulateCategoryTree(string category, TreeView treeView)
        {
            foreach (sourceFileList source in sourceFileListData)
            {
                try
                {
                    // These shared fields must be set before the folder loop, because
                    // AddFolderPathNodes strips this path from each folder's full path.
                    Jui1pwrF24 = source.FilePath;
                    gjWl7rtF0g = source.FolderList;
                    // The file's root node is added before the null check, so a source with no
                    // folder list still shows as an empty root.
                    TreeNode rootNode = treeView.Nodes.Add(Jui1pwrF24);
                    if (gjWl7rtF0g == null)
                    {
                        continue;
                    }

                    foreach (clsFolderList folder in gjWl7rtF0g)
                    {
                        // Each folder has its own try block, so one folder with a null class or
                        // info is skipped and the rest are still added.
                        try
                        {
                            // This category collects only folders whose class matches none of the
                            // five fragments used by the other trees.
                            if (category == WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(48226))
                            {
                                if (folder.FullPath != null)
                                {
                                    string containerClass = folder.folderInfo.ContainerClass.ToLower();
                                    if (!containerClass.Contains(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28736))
                                        && !containerClass.Contains(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28446))
                                        && !containerClass.Contains(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28662))
                                        && !containerClass.Contains(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28604))
                                        && !containerClass.Contains(WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28526)))
                                    {
                                        AddFolderPathNodes(rootNode, folder, imkl9qyFA4);
                                    }
                                }
                            }
                            else if (category == WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28736))
                            {
                                AddFolderIfClassMatches(rootNode, folder, WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28736), EgVlkncLp4);
                            }
                            else if (category == WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28426))
                            {
                                AddFolderIfClassMatches(rootNode, folder, WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28446), CPjlR7ftBd);
                            }
                            else if (category == WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(48212))
                            {
                                AddFolderIfClassMatches(rootNode, folder, WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28662), zk5lIqL7yW);
                            }
                            else if (category == WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28604))
                            {
                                AddFolderIfClassMatches(rootNode, folder, WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28604), QG2l4cBN7r);
                            }
                            else if (category == WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28526))
                            {
                                AddFolderIfClassMatches(rootNode, folder, WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(28526), KbHlBQQQh4);
                            }
                        }
                        catch
                        {
                        }
                    }
                    // The tree is expanded once per source file, after that file's folders are
                    // added.
                    treeView.ExpandAll();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Adds the folder and any missing parent nodes only when it has a path and its class
        /// contains the given fragment. The folder is also recorded in categoryFolders.
        /// </summary>
        private void AddFolderIfClassMatches(TreeNode rootNode, clsFolderList folder, string containerClassPart, List<clsFolderList> categoryFolders)
        {
            // Only the folder's class is lowercased, so containerClassPart must be lowercase to
            // match. The match is a substring test, not an equality test.
            if (folder.FullPath != null && folder.folderInfo.ContainerClass.ToLower().Contains(containerClassPart))
            {
                AddFolderPathNodes(rootNode, folder, categoryFolders);
            }
        }

        private void AddFolderPathNodes(TreeNode rootNode, clsFolderList folder, List<clsFolderList> categoryFolders)
        {
            const char separator = '\\';
            string key = "";
            TreeNode currentNode = null;
            // Every occurrence of the source path is removed, not just a leading one. The result
            // usually starts with a separator, which gives an empty first part.
            string relativePath = folder.FullPath.Replace(Jui1pwrF24, "");

            foreach (string part in relativePath.Split(separator))
            {
                // Empty parts come from leading, trailing or doubled separators. Skipping them
                // keeps the key free of "\\" runs.
                if (part == "")
                {
                    continue;
                }

                try
                {
                    // Keys build up part by part: "\Inbox\Sub" gives "Inbox\" and then
                    // "Inbox\Sub\". A key is unique per path, so two folders with the same name
                    // under different parents stay apart.
                    key = key + part + separator;
                    int imageIndex = Gf9FamNlju(part, folder.folderInfo.ContainerClass);
                    // The search covers all descendants, so a folder reached through an existing
                    // parent reuses that parent's node. Only the first match is used.
                    TreeNode[] found = rootNode.Nodes.Find(key, true);
                    if (found.Length == 0)
                    {
                        if (currentNode == null)
                        {
                            currentNode = rootNode.Nodes.Add(key, part, imageIndex, imageIndex);
                        }
                        else
                        {
                            currentNode = currentNode.Nodes.Add(key, part, imageIndex, imageIndex);
                        }
                        currentNode.Checked = true;
                        // The folder is rebound to the new node only when the display paths match.
                        // Matching depends on the tree's PathSeparator and on the folder already
                        // holding a node.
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
            // This runs even if some parts failed, because each part has its own catch. Calling
            // this twice for one folder lists it twice.
            categoryFolders.Add(folder);
        }

        private void FolderTree1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // This flag is cleared before the selected node is handled. Any exception is shown
                // to the user instead of being raised from the event.
                GkO1TBRfpu = false;
                vSKHuv2FjS(MC7xvstKW3.SelectedNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void FolderTree2_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                GkO1TBRfpu = false;
                vSKHuv2FjS(F2TxnG9UcQ.SelectedNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void FolderTree3_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                GkO1TBRfpu = false;
                vSKHuv2FjS(PyFxMmWvua.SelectedNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void FolderTree4_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                GkO1TBRfpu = false;
                vSKHuv2FjS(oJrxidlYr5.SelectedNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void FolderTree5_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                GkO1TBRfpu = false;
                vSKHuv2FjS(c6nxbc5X5N.SelectedNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void FolderTree6_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                GkO1TBRfpu = false;
                vSKHuv2FjS(H49xrv7MKd.SelectedNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void FolderTree1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Repainting is held off while the check state is passed on through the subtree. This
            // avoids redrawing once per node.
            MC7xvstKW3.BeginUpdate();
            bsmHvU5JnJ(e.Node, e.Node.Checked);
            MC7xvstKW3.EndUpdate();
        }

        private void FolderTree2_AfterCheck(object sender, TreeViewEventArgs e)
        {
            F2TxnG9UcQ.BeginUpdate();
            bsmHvU5JnJ(e.Node, e.Node.Checked);
            F2TxnG9UcQ.EndUpdate();
        }

        private void FolderTree3_AfterCheck(object sender, TreeViewEventArgs e)
        {
            PyFxMmWvua.BeginUpdate();
            bsmHvU5JnJ(e.Node, e.Node.Checked);
            PyFxMmWvua.EndUpdate();
        }

        private void FolderTree4_AfterCheck(object sender, TreeViewEventArgs e)
        {
            oJrxidlYr5.BeginUpdate();
            bsmHvU5JnJ(e.Node, e.Node.Checked);
            oJrxidlYr5.EndUpdate();
        }

        private void FolderTree5_AfterCheck(object sender, TreeViewEventArgs e)
        {
            c6nxbc5X5N.BeginUpdate();
            bsmHvU5JnJ(e.Node, e.Node.Checked);
            c6nxbc5X5N.EndUpdate();
        }

        private void FolderTree6_AfterCheck(object sender, TreeViewEventArgs e)
        {
            H49xrv7MKd.BeginUpdate();
            bsmHvU5JnJ(e.Node, e.Node.Checked);
            H49xrv7MKd.EndUpdate();
        }

        private void RefreshEmlFolderTree(string path)
        {
            try
            {
                // This method can run on a worker thread. Clearing and enabling the tree must go
                // through Invoke, which also blocks until that is done.
                if (pvexV9iynb.InvokeRequired)
                {
                    pvexV9iynb.Invoke((MethodInvoker)delegate
                    {
                        pvexV9iynb.Nodes.Clear();
                        pvexV9iynb.Enabled = true;
                    });
                }
                else
                {
                    pvexV9iynb.Nodes.Clear();
                    pvexV9iynb.Enabled = true;
                }
                BuildEmlFolderTree();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BuildEmlFolderTree()
        {
            TreeNode rootNode = null;
            // The root folder depends on eP61YFMveC. A missing directory leaves the tree empty but
            // still resets the progress value.
            string rootPath = eP61YFMveC == WXMeXCLPSUOjHLucWx.UBs4XeWOC8s7F1oJZX.y3yANQPdgG(45500) ? DTd1Dy3aJy : bgx1jgndZ4;

            if (Directory.Exists(rootPath))
            {
                if (pvexV9iynb.InvokeRequired)
                {
                    // Invoke is synchronous, so rootNode is assigned by the time the next step
                    // reads it.
                    pvexV9iynb.Invoke((MethodInvoker)delegate
                    {
                        rootNode = pvexV9iynb.Nodes.Add(rootPath);
                    });
                }
                else
                {
                    rootNode = pvexV9iynb.Nodes.Add(rootPath);
                }

                try
                {
                    eNDFYqhKUo();
                    AddEmlRootFolder(rootPath, rootNode);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            if (pvexV9iynb.InvokeRequired)
            {
                pvexV9iynb.Invoke((MethodInvoker)delegate
                {
                    u8exus5fVm.Value = 0;
                    if (rootNode != null)
                    {
                        rootNode.Expand();
                    }
                });
                // The return keeps the UI-thread steps below from running a second time.
                return;
            }

            u8exus5fVm.Value = 0;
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
                // up as the root followed by a depth-first walk. gjWl7rtF0g must already hold a
                // list; otherwise the catch below swallows the error and nothing under the root is
                // listed.
                gjWl7rtF0g.Add(rootFolder);
                EMLPopulateFolderTreeView(path, rootNode);

                if (pvexV9iynb.InvokeRequired)
                {
                    pvexV9iynb.Invoke((MethodInvoker)delegate
                    {
                        if (rootNode != null)
                        {
                            rootNode.Expand();
                            pvexV9iynb.SelectedNode = rootNode;
                        }
                    });
                }
                else if (rootNode != null)
                {
                    rootNode.Expand();
                    pvexV9iynb.SelectedNode = rootNode;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Walks directories depth-first and adds one node per subdirectory. All three image
        /// indexes are set to 0, so every folder shows the same icon.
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
                        // The name is the text after the last backslash. A path with no backslash
                        // gives the whole string.
                        string folderName = directory.Substring(directory.LastIndexOf('\\') + 1);
                        TreeNode folderNode = new TreeNode(folderName);
                        folderNode.ImageIndex = 0;
                        folderNode.StateImageIndex = 0;
                        folderNode.SelectedImageIndex = 0;

                        clsFolderList folder = new clsFolderList();
                        folder.TreeNode = folderNode;
                        gjWl7rtF0g.Add(folder);

                        // The node is built on the calling thread, but only attached to the tree
                        // on the UI thread.
                        if (pvexV9iynb.InvokeRequired)
                        {
                            pvexV9iynb.Invoke((MethodInvoker)delegate
                            {
                                parentNode.Nodes.Add(folderNode);
                            });
                        }
                        else
                        {
                            parentNode.Nodes.Add(folderNode);
                        }

                        // A failure inside a subfolder stops only that branch. Its siblings are
                        // still listed.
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
                        if (pvexV9iynb.InvokeRequired)
                        {
                            pvexV9iynb.Invoke((MethodInvoker)delegate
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
                if (pvexV9iynb.InvokeRequired)
                {
                    pvexV9iynb.Invoke((MethodInvoker)delegate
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

        private void RefreshFolderTree(string path)
        {
            try
            {
                if (pvexV9iynb.InvokeRequired)
                {
                    pvexV9iynb.Invoke((MethodInvoker)delegate
                    {
                        pvexV9iynb.Nodes.Clear();
                        pvexV9iynb.Enabled = true;
                    });
                }
                else
                {
                    pvexV9iynb.Nodes.Clear();
                    pvexV9iynb.Enabled = true;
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
            // qq815sK0oi and filled by PopulateFolderTreeView.
            if (Directory.Exists(qq815sK0oi))
            {
                if (pvexV9iynb.InvokeRequired)
                {
                    pvexV9iynb.Invoke((MethodInvoker)delegate
                    {
                        rootNode = pvexV9iynb.Nodes.Add(qq815sK0oi);
                    });
                }
                else
                {
                    rootNode = pvexV9iynb.Nodes.Add(qq815sK0oi);
                }

                try
                {
                    eNDFYqhKUo();
                    AddRootFolder(qq815sK0oi, rootNode);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            if (pvexV9iynb.InvokeRequired)
            {
                pvexV9iynb.Invoke((MethodInvoker)delegate
                {
                    u8exus5fVm.Value = 0;
                    if (rootNode != null)
                    {
                        rootNode.Expand();
                    }
                });
                return;
            }

            u8exus5fVm.Value = 0;
            if (rootNode != null)
            {
                rootNode.Expand();
            }
        }

        private void AddRootFolder(string path, TreeNode rootNode)
        {
            try
            {
                clsFolderList rootFolder = new clsFolderList();
                rootFolder.TreeNode = rootNode;
                // As with the other root, this entry precedes its subfolders in gjWl7rtF0g. Errors
                // are swallowed, so a failure leaves a partly filled tree.
                gjWl7rtF0g.Add(rootFolder);
                EMLPopulateFolderTreeView(path, rootNode);

                if (pvexV9iynb.InvokeRequired)
                {
                    pvexV9iynb.Invoke((MethodInvoker)delegate
                    {
                        if (rootNode != null)
                        {
                            rootNode.Expand();
                            pvexV9iynb.SelectedNode = rootNode;
                        }
                    });
                }
                else if (rootNode != null)
                {
                    rootNode.Expand();
                    pvexV9iynb.SelectedNode = rootNode;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
