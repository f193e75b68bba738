/*
 * Builds the rename pipeline for a rule collection and runs it on one file name at a time. The
 * constructor keeps, in rule order, the processor of each enabled rule that returns one. Execute
 * then replaces accent quotes, applies every processor in that order, and replaces characters that
 * are invalid in file names.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using WelmeLio.Renamer.Engine.Rules;

namespace WelmeLio.Renamer.Engine.RuleProcessors;

public class ProcessorExecutor
{
    private readonly List<Processor_Base> _lstProcessors = new List<Processor_Base>();

    private Regex _rePreProcess;
    private Regex _rePostProcess;

    internal ProcessorExecutor(RenameFileCollection rfcFiles, RuleCollection rcRules)
    {
        int i;
        Rule_Base ruleRef;
        Processor_Base pbProcessor;

        for(i = 0; i < rcRules.Count; ++i)
        {
            ruleRef = rcRules[i];
            if(ruleRef.Enabled)
            {
                // A rule that returns null adds nothing, so Count can be smaller than the number
                // of enabled rules.
                pbProcessor = ruleRef.GetProcessor(rfcFiles);
                if(pbProcessor != null)
                    _lstProcessors.Add(pbProcessor);
            }
        }

        MakePrePostRegex();
    }

    public int Count
    {
        get { return _lstProcessors.Count; }
    }

    public Processor_Base this[int intIndex]
    {
        get { return _lstProcessors[intIndex]; }
    }

    public bool IsEmpty()
    {
        return _lstProcessors.Count == 0;
    }

    public string Execute(ProcessorContext fiFile)
    {
        // Each call starts from the file's physical name, and each processor receives the string
        // the previous one returned.
        string strNewname = fiFile.File.Physical.FileName;
        int i = 0;

        // Grave and acute accents (U+0060, U+00B4) become apostrophes before any rule runs.
        strNewname = _rePreProcess.Replace(strNewname, "'");

        for(; i < _lstProcessors.Count; ++i)
            strNewname = _lstProcessors[i].ApplyRule(fiFile, strNewname);

        // Each character that Path.GetInvalidFileNameChars reports becomes a hyphen. For example,
        // on Windows "a:b" becomes "a-b".
        strNewname = _rePostProcess.Replace(strNewname, @"-");

        return strNewname;
    }

    private void MakePrePostRegex()
    {
        // The NUL character is removed from the set, so the character class never contains it and
        // Execute leaves NUL in place.
        string strInvalidChars = new string(Path.GetInvalidFileNameChars()).Replace("\x00", string.Empty);

        _rePreProcess = new Regex(@"[\u0060\u00B4]", RegexOptions.Compiled);
        _rePostProcess = new Regex("[" + Regex.Escape(strInvalidChars) + "]", RegexOptions.Compiled);
    }
}
