/*
 * Enums of layout options (print item kinds, text alignment, drawing direction) and the HTTP verbs
 * used by the LorvaTix tools.
 */
namespace LorvaTix.Tools
{
    public enum PrintDataType
    {
        Title,
        Attr,
        Table,
        Line,
        PageNumber,
        Inputbox,
        Img,
        Description
    }

    public enum AlignType
    {
        Left,
        Center,
        Right
    }

    public enum DrawDirection
    {
        TopToBottom,   //从上往下
        BottomToTop    //从下到上
    }

    public enum HttpMethod
    {
        POST,
        DELETE,
        PUT
    }
}
