/*
 * Validates an XML document with a check module chosen per document class. The constructor turns
 * the app folder into an "Xml" template folder beside it. Check reads <className>.xml from there
 * and takes the name and type attributes of its top-level checkModule element. It then loads that
 * assembly from the app folder, creates the type and passes it the document. A missing name or
 * type throws ArgumentNullException before any assembly loads, and a rejected document throws
 * CheckDocumentException carrying the module's error text.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using evbenor.check;
using System.Runtime.Serialization;

namespace evbenor.send
{
  public class CheckDocument
  {
    private readonly XmlDocument _document;
    private readonly string _appFolder;
    private readonly string _className;
    private readonly string _templateFolder;

    public CheckDocument( string appFolder, string className, XmlDocument doc )
    {
      _appFolder = appFolder;
      _className = className;
      _document = doc;

      _templateFolder = _appFolder;
      // Strips one trailing separator first, so the next step removes the app folder's own name
      // instead of an empty last segment.
      if ( _templateFolder[ _templateFolder.Length - 1 ] == Path.DirectorySeparatorChar )
      {
        _templateFolder = _templateFolder.Remove( _templateFolder.Length - 1, 1 );
      }
      // Drops the last folder of the app path, so templates live in an "Xml" folder beside the app
      // folder: "C:\evbenor\bin\" becomes "C:\evbenor\Xml". A path with no separator throws here, and an
      // empty one throws at the trailing-character check.
      _templateFolder = _templateFolder.Remove( _templateFolder.LastIndexOf( Path.DirectorySeparatorChar ), _templateFolder.Length - _templateFolder.LastIndexOf( Path.DirectorySeparatorChar ) );
      _templateFolder = Path.Combine( _templateFolder, "Xml" );
    }

    /// <summary>
    /// Leaves both outputs empty when checkModule is not a direct child of the root or lacks an
    /// attribute; Load throws on a missing or malformed template.
    /// </summary>
    private void GetCheckModuleName( string template, out string modName, out string modType )
    {
      modName = String.Empty;
      modType = String.Empty;

      var doc = System.Xml.Linq.XDocument.Load( template );
      var root = doc.Root;
      var node = root.Element( "checkModule" );
      if ( node != null )
      {
        modName = ( node.Attribute( "name" ) != null ? node.Attribute( "name" ).Value : String.Empty );
        modType = ( node.Attribute( "type" ) != null ? node.Attribute( "type" ).Value : String.Empty );
      }
    }

    private IEvbenorCheck LoadCheckModule( string modName, string modType )
    {
      var assembly = Assembly.LoadFrom( modName );
      var t = assembly.GetType( modType, true );
      // The type must have a public parameterless constructor and implement IEvbenorCheck, or this
      // throws.
      return ( IEvbenorCheck ) Activator.CreateInstance( t );
    }

    public void Check()
    {
      string modName, modType;
      GetCheckModuleName( Path.Combine( _templateFolder, _className + ".xml" ), out modName, out modType );

      if ( String.IsNullOrEmpty( modName ) )
        throw new ArgumentNullException( "CheckModuleName", Resources.ParameterNotDefined );

      if ( String.IsNullOrEmpty( modType ) )
        throw new ArgumentNullException( "CheckModuleType", Resources.ParameterNotDefined );

      // The module name is resolved against the app folder, not the template folder.
      var checkModule = LoadCheckModule( Path.Combine( _appFolder, modName ), modType );
      string error;
      if ( !checkModule.CheckDocument( _document, out error ) )
        throw new CheckDocumentException( error );
    }
  }

  /// <summary>
  /// Thrown by Check when the module rejects the document; callers catching
  /// InvalidOperationException also catch it.
  /// </summary>
  public class CheckDocumentException : InvalidOperationException
  {
    public CheckDocumentException( string message )
      : base( message )
    {
    }

    public CheckDocumentException( string message, Exception inner )
      : base( message, inner )
    {
    }

    public CheckDocumentException()
    {
    }

    protected CheckDocumentException( SerializationInfo info, StreamingContext context )
      : base( info, context )
    {
    }
  }
}
