/*
 * Base class for the rename rule processors. ApplyRule decides which part of a name a rule works
 * on and hands that part to the overridable ProcessString. A file name is split at its last dot
 * into name and extension. The name, the extension or both then go through ProcessString,
 * according to the rule's AppliesTo setting, and the parts are joined again. Subclasses override
 * only ProcessString, and can reach the whole file collection through Files.
 */
namespace WelmeLio.Renamer.Engine.RuleProcessors
{
    using System.Text;

    using WelmeLio.Renamer.Engine.Rules;

    public class Processor_Base
    {
        private readonly RenameFileCollection _rfcFiles;
        private readonly Rule_Base.FileNamePart _apApplies;
        private readonly StringBuilder _sbBuffer = new StringBuilder();
        /// <summary>
        /// AppliesTo is read once here, so changing it on the rule later has no effect on this
        /// processor.
        /// </summary>
        protected Processor_Base(RenameFileCollection rfcFiles, Rule_Base rbBuild)
        {
            _rfcFiles = rfcFiles;
            _apApplies = rbBuild.AppliesTo;
        }
        protected RenameFileCollection Files
        {
            get { return _rfcFiles; }
        }
        /// <summary>
        /// The default result is an empty string; subclasses return their changed copy of
        /// strSource.
        /// </summary>
        protected virtual string ProcessString(ProcessorContext fiFile, string strSource)
        {
            return string.Empty;
        }
        /// <summary>
        /// Combined rules, and items whose physical entry is not a file, get the whole string in a
        /// single ProcessString call. Otherwise the name and extension are processed apart and
        /// rebuilt in the instance buffer, which is cleared at the start of each call.
        /// </summary>
        internal string ApplyRule(ProcessorContext fiFile, string strFileName)
        {
            if (_apApplies == Rule_Base.FileNamePart.Combined || !fiFile.File.Physical.IsFile())
            {
                return ProcessString(fiFile, strFileName);
            }
            _sbBuffer.Length = 0;
            // The split uses the last dot. "a.b.txt" gives name "a.b" and extension "txt",
            // ".bashrc" gives an empty name and extension "bashrc", and "readme" gives an empty
            // extension.
            BreakFileName(strFileName, out var strName, out var strExt);
            switch (_apApplies)
            {
                case Rule_Base.FileNamePart.Extension:
                    // An Extension rule copies the name unchanged and changes only the extension
                    // below.
                    _sbBuffer.Append(strName);
                    break;
                case Rule_Base.FileNamePart.File_Name:
                case Rule_Base.FileNamePart.Each:
                    _sbBuffer.Append(ProcessString(fiFile, strName));
                    break;
            }
            switch (_apApplies)
            {
                case Rule_Base.FileNamePart.Extension:
                case Rule_Base.FileNamePart.Each:
                    strExt = ProcessString(fiFile, strExt);
                    break;
                case Rule_Base.FileNamePart.File_Name:
                    // extensions are not renamed
                    break;
            }
            // The dot is written only with a non-empty extension, so a processor that returns an
            // empty extension drops the dot too: "photo.jpg" becomes "photo".
            if (!string.IsNullOrEmpty(strExt))
            {
                _sbBuffer.Append('.');
                _sbBuffer.Append(strExt);
            }
            return _sbBuffer.ToString();
        }
        private void BreakFileName(string strFileName, out string strName, out string strExt)
        {
            int nIndex = strFileName.LastIndexOf('.');
            if (nIndex != -1)
            {
                strName = strFileName.Substring(0, nIndex);
                strExt = strFileName.Substring(nIndex + 1, strFileName.Length - nIndex - 1);
            }
            else
            {
                strName = strFileName;
                strExt = string.Empty;
            }
        }
    }
}
