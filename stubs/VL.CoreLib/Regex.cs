// Stand-in for VL.CoreLib's regular expression node IsMatch (System.Text.RegularExpressions does the work).
using System.Text.RegularExpressions;
using VL.Core;

namespace VL.CoreLib.vl.Text.RegularExpressions
{
    /// <summary>Whether the pattern matches the input (the Regex is kept while pattern and options stay).</summary>
    public class IsMatch_No3CCkpgB8zO94DQbGm6O4 : VLObject
    {
        Regex regex;

        IsMatch_No3CCkpgB8zO94DQbGm6O4(NodeContext context) : base(context, NewIdentity()) { }

        public static IsMatch_No3CCkpgB8zO94DQbGm6O4 Create(NodeContext nodeContext) => new IsMatch_No3CCkpgB8zO94DQbGm6O4(nodeContext);
        public static IsMatch_No3CCkpgB8zO94DQbGm6O4 CreateDefault() => new IsMatch_No3CCkpgB8zO94DQbGm6O4(NodeContext.Default);

        public IsMatch_No3CCkpgB8zO94DQbGm6O4 Update(string input, string pattern, RegexOptions options, ref bool isMatch)
        {
            pattern = pattern ?? "";
            if (regex == null || regex.ToString() != pattern || regex.Options != options)
                regex = new Regex(pattern, options);
            isMatch = regex.IsMatch(input ?? "");
            return this;
        }
    }
}
