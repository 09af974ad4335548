using System;
using System.Collections.Generic;

namespace libAnalogway.parser
{
    /// <summary>
    /// A received message that matched a template: the path segments that stood at the template's
    /// "_?_VAL_!_" places, in path order, how many there are, and the message's value as JSON text.
    /// </summary>
    public class ResponseStruct
    {
        public string[] dataElts;
        public int count;
        public string value;
    }

    /// <summary>
    /// A module's path templates, each bound to the handler that parses its messages, and the
    /// function that asks the device for everything they cover.
    /// </summary>
    public class CallbackRegister
    {
        public delegate void CallbackFunction( ResponseStruct resp );
        public delegate void RetrieveInfosFunction();

        const string VALUE = "_?_VAL_!_";

        class Template
        {
            public string[] parts;
            public string subscription;
            public CallbackFunction handler;
        }

        readonly List<Template> templates = new List<Template>();
        public string name;
        public RetrieveInfosFunction retrieveInfoFn;

        /// <summary>Binds the handler to the template added just before.</summary>
        public CallbackFunction parserFn
        {
            set { templates[templates.Count - 1].handler = value; }
        }

        /// <summary>Adds a quoted template whose path the device is asked to push.</summary>
        public void addParserTemplate( string template ) { add( template, true ); }

        /// <summary>Adds a quoted template for parsing only.</summary>
        public void addParserTemplateNoRegister( string template ) { add( template, false ); }

        /// <summary>A registered template subscribes its path up to its first "_?_VAL_!_".</summary>
        void add( string template, bool register )
        {
            string path = template.Trim( '"' );
            int end = path.IndexOf( VALUE, StringComparison.Ordinal );
            templates.Add( new Template { parts = path.Split( '/' ), subscription = register ? (end < 0 ? path : path.Substring( 0, end )) : null } );
        }

        internal IEnumerable<string> registeredPaths()
        {
            foreach (var template in templates)
                if (template.subscription != null)
                    yield return template.subscription;
        }

        /// <summary>
        /// Runs the handler of every template that the whole path matches, segment by segment. A
        /// handler's exception is reported and goes no further.
        /// </summary>
        public void dispatch( string path, string value )
        {
            var segments = path.Split( '/' );
            foreach (var template in templates)
            {
                var parts = template.parts;
                if (template.handler == null || parts.Length != segments.Length)
                    continue;
                var elements = new List<string>();
                int i = 0;
                for (; i < parts.Length; i++)
                    if (parts[i] == VALUE)
                        elements.Add( segments[i] );
                    else if (parts[i] != segments[i])
                        break;
                if (i < parts.Length)
                    continue;
                try
                {
                    template.handler( new ResponseStruct { dataElts = elements.ToArray(), count = elements.Count, value = value } );
                }
                catch (Exception e)
                {
                    Console.WriteLine( "{0}: {1} failed on {2}: {3}", name, template.handler.Method.Name, path, e.Message );
                }
            }
        }
    }
}
