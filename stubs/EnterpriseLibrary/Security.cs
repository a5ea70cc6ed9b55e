// Stand-in for the Enterprise Library Security block: the authorization provider base with its
// instrumentation events, the rule and provider configuration types, and the rule expression parser.
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Security
{
    public interface IAuthorizationProvider
    {
        bool Authorize(IPrincipal principal, string context);
    }

    public interface IAuthorizationRule
    {
        string Name { get; }
        string Expression { get; }
    }

    public abstract class AuthorizationProvider : IAuthorizationProvider
    {
        private readonly AuthorizationProviderInstrumentationProvider instrumentationProvider =
            new AuthorizationProviderInstrumentationProvider();

        public abstract bool Authorize(IPrincipal principal, string context);

        public AuthorizationProviderInstrumentationProvider InstrumentationProvider
        {
            get { return instrumentationProvider; }
        }
    }

    /// <summary>
    /// Stands in for the block's performance counters and event log: each check raises an event
    /// with the identity and the rule name.
    /// </summary>
    public class AuthorizationProviderInstrumentationProvider
    {
        public event Action<string, string> AuthorizationCheckPerformed;
        public event Action<string, string> AuthorizationCheckFailed;

        public void FireAuthorizationCheckPerformed(string identity, string ruleName)
        {
            if (AuthorizationCheckPerformed != null) AuthorizationCheckPerformed(identity, ruleName);
        }

        public void FireAuthorizationCheckFailed(string identity, string ruleName)
        {
            if (AuthorizationCheckFailed != null) AuthorizationCheckFailed(identity, ruleName);
        }
    }

    /// <summary>
    /// A parsed rule expression.
    /// </summary>
    public class BooleanExpression
    {
        private readonly Func<IPrincipal, bool> evaluate;

        internal BooleanExpression(Func<IPrincipal, bool> evaluate)
        {
            this.evaluate = evaluate;
        }

        public bool Evaluate(IPrincipal principal)
        {
            return evaluate(principal);
        }
    }

    /// <summary>
    /// Reads rule expressions: I:name is that identity, I:* any authenticated identity, I:? an
    /// anonymous one, R:name a principal in that role; NOT binds tighter than AND, AND than OR;
    /// parentheses group.
    /// </summary>
    public class Parser
    {
        private List<string> tokens;
        private int position;

        public BooleanExpression Parse(string expression)
        {
            tokens = new List<string>();
            foreach (Match match in Regex.Matches(expression ?? "", @"\(|\)|[^\s()]+"))
                tokens.Add(match.Value);
            position = 0;
            BooleanExpression result = ParseOr();
            if (position < tokens.Count)
                throw Error("unexpected " + tokens[position]);
            return result;
        }

        private BooleanExpression ParseOr()
        {
            BooleanExpression left = ParseAnd();
            while (Accept("OR"))
            {
                BooleanExpression l = left, right = ParseAnd();
                left = new BooleanExpression(p => l.Evaluate(p) || right.Evaluate(p));
            }
            return left;
        }

        private BooleanExpression ParseAnd()
        {
            BooleanExpression left = ParseNot();
            while (Accept("AND"))
            {
                BooleanExpression l = left, right = ParseNot();
                left = new BooleanExpression(p => l.Evaluate(p) && right.Evaluate(p));
            }
            return left;
        }

        private BooleanExpression ParseNot()
        {
            if (Accept("NOT"))
            {
                BooleanExpression operand = ParseNot();
                return new BooleanExpression(p => !operand.Evaluate(p));
            }
            if (Accept("("))
            {
                BooleanExpression inner = ParseOr();
                if (!Accept(")"))
                    throw Error("missing )");
                return inner;
            }
            if (position == tokens.Count)
                throw Error("unexpected end");
            string word = tokens[position++];
            string name = word.Length > 2 ? word.Substring(2) : "";
            if (word.StartsWith("I:", StringComparison.OrdinalIgnoreCase) && name == "*")
                return new BooleanExpression(p => p.Identity.IsAuthenticated);
            if (word.StartsWith("I:", StringComparison.OrdinalIgnoreCase) && name == "?")
                return new BooleanExpression(p => !p.Identity.IsAuthenticated);
            if (word.StartsWith("I:", StringComparison.OrdinalIgnoreCase) && name.Length > 0)
                return new BooleanExpression(p => p.Identity.IsAuthenticated &&
                    string.Equals(p.Identity.Name, name, StringComparison.OrdinalIgnoreCase));
            if (word.StartsWith("R:", StringComparison.OrdinalIgnoreCase) && name.Length > 0)
                return new BooleanExpression(p => p.IsInRole(name));
            throw Error("unexpected " + word);
        }

        private bool Accept(string token)
        {
            if (position < tokens.Count && string.Equals(tokens[position], token, StringComparison.OrdinalIgnoreCase))
            {
                position++;
                return true;
            }
            return false;
        }

        private static ArgumentException Error(string message)
        {
            return new ArgumentException("The rule expression cannot be read: " + message + ".", "expression");
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Security.Configuration
{
    /// <summary>
    /// A plain class in this stub, so rules cannot be read from a configuration file; in the
    /// library AuthorizationRuleData is a named configuration element whose expression comes from
    /// an expression attribute.
    /// </summary>
    public class AuthorizationRuleData : IAuthorizationRule
    {
        public string Name { get; set; }
        public string Expression { get; set; }
    }

    public class AuthorizationProviderData : NameTypeConfigurationElement
    {
        public AuthorizationProviderData()
        {
        }

        public AuthorizationProviderData(string name, Type type)
            : base(name, type)
        {
        }
    }

    /// <summary>
    /// Describes a custom provider: the block builds its type with the configured attributes as a
    /// NameValueCollection.
    /// </summary>
    public class CustomAuthorizationProviderData : AuthorizationProviderData
    {
    }
}
