using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace Configurator
{
    public class DDF
    {
        private string _name;
        private string _regFilename;
        private string _currentSection;

        /// <summary>
        /// Only set by ReadREG, and only when the file exists.
        /// </summary>
        private RegFile _reg;

        private BranchNode _root;
        private BranchNode _currentBranch;
        
        // Every time we set the state of a key, we make the 
        //  DDF dirty.  Use this to determine if we have unsaved changes.
        private bool _dirty = false;

        // Should we always rescan master.cfg when loading a DDF?
        private bool _scanToConfigEnabled = false;
        /// <summary>
        /// Starts true and is cleared only by a ReadREG that finds the file.
        /// </summary>
        private bool _isLoading = true;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string RegFileName
        {
            get { return _regFilename; }
            set { _regFilename = value; }
        }

        public BranchNode Root
        {
            get { return _root; }
        }

        public BranchNode CurrentBranch
        {
            get { return _currentBranch; }
        }

        public bool Dirty
        {
            get { return _dirty; }
            set { _dirty = value; }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set { _isLoading = value; }
        }

        public string Description
        {
            // Reads and writes whichever branch is current, so the result depends on where the
            // build sequence stands.
            get { return _currentBranch.Description; }
            set { _currentBranch.Description = value; }
        }

        public bool ScanToConfigEnabled
        {
            get { return _scanToConfigEnabled; }
            set { _scanToConfigEnabled = value; }
        }

        // The enums are available so we can switch statement
        protected EnumKey enumKey;
        protected BoolKey boolKey;
        protected StringKey stringKey;
        protected MaskKey maskKey;
        protected IntKey intKey;

        public DDF()
        {
            _root = new BranchNode(this);
            _currentBranch = _root;
        }

        /// <param name="path">The path to use to determine this key's section.
        /// If an empth string is passed in, the parent's full path is used.
        /// If the given path does not start with \, the parent's full path is prepended.</param>
        protected BranchNode BeginBranch(string name, string path)
        {
            BranchNode node = new BranchNode(name, _currentBranch);
            node.Section = Util.MakeFullPath(path, _currentBranch);
            _currentBranch = node;
            App.Log.Normal("BeginBranch: " + name);
            return node;
        }

        /// <param name="path">The path to use to determine this key's section.
        /// If an empth string is passed in, the parent's full path is used.
        /// If the given path does not start with \, the parent's full path is prepended.</param>
        protected BranchNode BeginBranch(string name)
        {
            return BeginBranch(name, string.Empty);
        }

        public void HideWhen( Key link, string condition )
        {
            _currentBranch.HideWhen(link, condition);
        }

        protected void EndBranch()
        {
            // Returns to the enclosing branch; the branch being ended stays a child of it.
            _currentBranch = _currentBranch.Parent;
        }

        /// <param name="path">The path to use to determine this key's section.
        /// If an empth string is passed in, the parent's full path is used.
        /// If the given path does not start with \, the parent's full path is prepended.</param>
        protected void BeginCompoundKey(string name, string path)
        {
            BranchNode node = new BranchNode(name, _currentBranch);
            node.Section = Util.MakeFullPath(path,_currentBranch);
            _currentBranch = node;
            // The compound key is held on the node, not added to its Keys list, so it is not among
            // the keys EndCompoundKey wires up.
            node.CompoundKey = new StringKey(node);
            node.CompoundKey.RegName = name;
            node.CompoundKey.Compound = true;
            App.Log.Normal("BeginCompoundKey: " + name);
        }

        /// <param name="path">The path to use to determine this key's section.
        /// If an empth string is passed in, the parent's full path is used.
        /// If the given path does not start with \, the parent's full path is prepended.</param>
        protected void BeginCompoundKey(string name)
        {
            BeginCompoundKey(name, string.Empty);
        }

        protected void EndCompoundKey()
        {
            // Only keys added while this branch was current get linked; each change triggers
            // CompoundKeyUpdate, and Group ties the key to the compound key.
            foreach (Key key in _currentBranch.Keys)
            {
                key.CurrentValueChanged += new Key.CurrentValueChangedHandler(_currentBranch.CompoundKeyUpdate);
                key.Group = _currentBranch.CompoundKey.UniqueId;
            }
            _currentBranch = _currentBranch.Parent;
        }

        protected BoolKey NewBoolKey()
        {
            if (_currentBranch == null)
            {
                App.Log.Throw("CurrentBranch is null!");
            }
            BoolKey k = new BoolKey(_currentBranch);
            _currentBranch.Keys.Add(k);
            return k;
        }
        
        protected EnumKey NewEnumKey()
        {
            if (_currentBranch == null)
            {
                App.Log.Throw("CurrentBranch is null!");
            }
            EnumKey k = new EnumKey(_currentBranch);
            _currentBranch.Keys.Add(k);
            return k;
        }
        
        protected StringKey NewStringKey()
        {
            if (_currentBranch == null)
            {
                App.Log.Throw("CurrentBranch is null!");
            }
            StringKey k = new StringKey(_currentBranch);
            _currentBranch.Keys.Add(k);
            return k;
        }

        protected IntKey NewIntKey()
        {
            if (_currentBranch == null)
            {
                App.Log.Throw("CurrentBranch is null!");
            }
            IntKey k = new IntKey(_currentBranch);
            _currentBranch.Keys.Add(k);
            return k;
        }

        protected MaskKey NewMaskKey()
        {
            if (_currentBranch == null)
            {
                App.Log.Throw("CurrentBranch is null!");
            }
            MaskKey k = new MaskKey(_currentBranch);
            _currentBranch.Keys.Add(k);
            return k;
        }

        protected LabelKey Label(string name)
        {
            if (_currentBranch == null)
            {
                App.Log.Throw("CurrentBranch is null!");
            }
            LabelKey k = new LabelKey(_currentBranch);
            // Every label shares the RegName "Label"; a separator is a label with an empty name.
            k.RegName = "Label";
            k.Name = name;
            _currentBranch.Keys.Add(k);
            return k;
        }

        protected LabelKey Separator()
        {
            return Label(string.Empty);
        }

        public void ReadREG()
        {
            if (File.Exists(_regFilename))
            {
                _reg = new RegFile(_regFilename);
            }
            else
            {
                // With no file, keys keep their defaults and IsLoading stays true.
                return;
            }
            List<Key> keys = new List<Key>();
            _root.GetAllKeys(keys);
            foreach (RegFile.Section section in _reg.Sections.Values)
            {
                foreach (RegFile.Entry entry in section.Entries.Values)
                {
                    // Every key whose UniqueId matches the entry is initialised, so duplicate ids
                    // all receive the value.
                    foreach (Key key in keys)
                    {
                        if (key.UniqueId == entry.UniqueId)
                        {
                            string type = entry.Value.GetType().ToString();
                            // The entry's runtime type picks the Init method: string, int, or a
                            // UInt32 array.
                            switch (type)
                            {
                                case "System.String":
                                    key.InitFromString(entry.Value as string);
                                    break;
                                case "System.Int32":
                                    key.InitFromInt((int)entry.Value);
                                    break;
                                case "System.UInt32[]":
                                    key.InitFromBinary(entry.Value as UInt32[]);
                                    break;
                                default:
                                    App.Log.Throw("Invalid type in REG file.");
                                    break;
                            }
                            key.Included = true;
                        }
                    }
                }
            }

            // The Init calls above may mark the DDF dirty, so the flag is cleared only after all
            // entries are applied.
            _dirty = false;
            _isLoading = false;
        }

        /// <summary>
        /// Save the current state of the data to a .reg file.
        /// </summary>
        public bool Save()
        {
            try
            {
                string regContents = "REGEDIT4" + Environment.NewLine;

                // Save the timestamp
                UInt64 currFileTime = (UInt64)DateTime.Now.ToUniversalTime().Ticks;
                regContents += "[TimeStamp]" + Environment.NewLine;
                regContents += "\"TimeStamp\"=\"" + currFileTime.ToString() + "\"" + Environment.NewLine;
                App.Log.Normal("Write Timestamp " + currFileTime.ToString());

                // Get a list of checked items
                List<Key> checkedKeys = new List<Key>();
                _root.GetCheckedKeys(checkedKeys);

                string reason = string.Empty;

                // Each pass takes the section of the first remaining key, writes every persistent
                // key in that section, then drops all of that section's keys. Every header is
                // written once, and the loop ends because at least the first key is removed each
                // pass.
                while (checkedKeys.Count != 0)
                {
                    _currentSection = checkedKeys[0].Section;
                    string section = Environment.NewLine + '[' + _currentSection + ']' + Environment.NewLine;
                    App.Log.Warning(section);
                    regContents += section;

                    foreach (Key key in checkedKeys)
                    {
                        if (key.Persistant && key.Section == _currentSection)
                        {
                            // The first invalid key aborts the save, and nothing is written to
                            // disk.
                            if (!key.IsValid( ref reason ))
                            {
                                MessageBox.Show(reason, "Validation Failed");
                                return false;
                            }

                            regContents += "; " + key.UniqueId + Environment.NewLine;
                            if (key.Encrypted)
                            {
                                // ENCRYPTED HEADER
                                string[] valSplit = key.ToString().Split(':');
                                string[] keyParts = valSplit[1].Split(',');
                                regContents += valSplit[0] + ':';

                                // ENCRYPTED VALUE
                                string encryptedValue = string.Empty;
                                for (int i = 0; i < keyParts.Length; i++)
                                {
                                    // A line continuation comes before parts 0, 25, 50 and so on.
                                    // Example: 60 parts give three indented lines of 25, 25 and
                                    // 10.
                                    if ((i % 25) == 0)
                                    {
                                        encryptedValue += '\\' + Environment.NewLine + "      ";
                                    }
                                    encryptedValue += keyParts[i] + ',';
                                }
                                regContents += encryptedValue.TrimEnd(',') + Environment.NewLine;
                            }
                            else
                            {
                                regContents += key.ToString() + Environment.NewLine;
                            }

                            App.Log.Normal(key.ToString());
                        }
                    }
                    checkedKeys.RemoveAll(FromCurrentSection);
                }
                // The whole file is written in one call only after every key has passed
                // validation.
                File.WriteAllText(_regFilename, regContents, Encoding.ASCII);
                Dirty = false;
                return true;
            }
            catch (Exception e)
            {
                App.Log.Exception(e);
                MessageBox.Show(e.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return false;
        }

        bool FromCurrentSection(Key k)
        {
            return k.Section == _currentSection;
        }

        /// <summary>
        /// This function will be created dynamically during DDF loading.
        /// </summary>
        public virtual void Initialize()
        {
            App.Log.Error("Initialize called from base class.  Make sure " +
                 "DDF Initialize function looks like:  public override void Initialize()");
        }

        /// <summary>
        /// This function will be created dynamically during DDF loading.  It's
        /// default implementation is to return true which means that the contents
        /// of the DDF are always valid.
        /// </summary>
        public virtual bool IsValid(BranchNode branch, ref string reason)
        {
            return true;
        }
    }
}
