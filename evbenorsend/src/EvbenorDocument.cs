/*
 * Holds a document's name and class as two settable strings.
 */
namespace evbenor.send
{
  internal class EvbenorDocument
  {
    public string docName { get; set; }
    public string docClass { get; set; }
  }
}
