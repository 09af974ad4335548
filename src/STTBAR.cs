/*
 * Defines a structure holding two ASCII strings, PREVIEW and PROGRAM, which the constructor
 * creates and ties to the structure's Owner.
 */
#region UsingDirectives
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;
using Crestron.SimplSharp;
#endregion

namespace UserModule_LIVEPREMIER_SCREENPRESETS_V2_3
{
    [SplusStructAttribute(-1, true, false)]
    public class STTBAR : SplusStructureBase
    {

        /// <summary>
        /// The fields carry distinct indices 0 and 1 in their attributes.
        /// </summary>
        [SplusStructAttribute(0, false, false)]
        public CrestronString PREVIEW;
        
        [SplusStructAttribute(1, false, false)]
        public CrestronString PROGRAM;
        
        
        /// <summary>
        /// The base constructor runs first, so Owner is available when the body builds both
        /// strings.
        /// </summary>
        public STTBAR( SplusObject __caller__, bool bIsStructureVolatile ) : base( __caller__, bIsStructureVolatile )
        {PREVIEW  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 1, Owner );
            PROGRAM  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 1, Owner );
            }
        
    }
    
}
