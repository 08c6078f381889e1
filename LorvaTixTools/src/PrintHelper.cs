/*
 * Lays out and draws printed pages from a list of tagged items: each PrintData carries a page
 * index, a kind and a content object that Print casts to the matching Data class, DataTable or
 * Image. A caller builds PrintHelper once with the items and a PrintDocument, whose default page
 * settings give the paper size and margins. It then calls Print once per page with that page's
 * Graphics, and each call advances the page counter, resets two vertical cursors and draws that
 * page's items in list order. Top-down items push one cursor down from the top margin and
 * bottom-up items pull a second cursor up from the bottom margin, so item order within a page
 * decides placement. Print returns whether any item exists for the next page index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace LorvaTix.Tools {
    /// <summary>
    /// 打印帮助类
    /// </summary>
    public class PrintHelper {
        /// <summary>
        /// 打印对象文档
        /// </summary>
        private PrintDocument _pd { get; set; }
        /// <summary>
        /// 页边距 - 左
        /// </summary>
        private int margin_left => _pd.DefaultPageSettings.Margins.Left;
        /// <summary>
        /// 页边距 - 上
        /// </summary>
        private int margin_top => _pd.DefaultPageSettings.Margins.Top;
        /// <summary>
        /// 页边距 - 右
        /// </summary>
        private int margin_right => _pd.DefaultPageSettings.Margins.Right;
        /// <summary>
        /// 页边距 - 下
        /// </summary>
        private int margin_bottom => _pd.DefaultPageSettings.Margins.Bottom;
        /// <summary>
        /// 纸张宽度
        /// </summary>
        private int papersize_width => _pd.DefaultPageSettings.PaperSize.Width;
        /// <summary>
        /// 纸张高度
        /// </summary>
        private int papersize_height => _pd.DefaultPageSettings.PaperSize.Height;

        /// <summary>
        /// Printable width inside the left and right margins, in the page settings' units; for
        /// example a paper width of 827 with margins of 100 gives 627. DrawAttr and DrawTable split
        /// it into equal columns.
        /// </summary>
        private int Width => papersize_width - margin_left - margin_right;
        /// <summary>
        /// Printable height inside the top and bottom margins; Print adds it to margin_top so the
        /// bottom-up cursor starts at the bottom margin.
        /// </summary>
        private int Height => papersize_height - margin_top - margin_bottom;
        /// <summary>
        /// 数据行间距
        /// </summary>
        private int row_spacing => 6;
        /// <summary>
        /// 由顶部到底部的打印位置
        /// </summary>
        private float? current_toptobottom_height { get; set; }
        /// <summary>
        /// 由底部到顶部的打印位置
        /// </summary>
        private float? current_bottomtotop_height { get; set; }
        /// <summary>
        /// 当前打印页码
        /// </summary>
        private int current_pageindex { get; set; }
        /// <summary>
        /// 打印页数
        /// </summary>
        private int page_size { get; set; }
        /// <summary>
        /// 打印字体 - 大标题
        /// </summary>
        private Font font_title1 = new Font("宋体", 24, FontStyle.Bold);
        /// <summary>
        /// 打印字体 - 标题
        /// </summary>
        private Font font_title2 = new Font("宋体", 16, FontStyle.Bold);
        /// <summary>
        /// 打印字体 - 字段标题
        /// </summary>
        private Font font_title4 = new Font("宋体", 10, FontStyle.Bold);
        /// <summary>
        /// 打印字体 - 内容
        /// </summary>
        private Font font_text = new Font("宋体", 10, FontStyle.Regular);
        /// <summary>
        /// 字符串格式  - 居中
        /// </summary>
        StringFormat format_center = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.LineLimit };
        /// <summary>
        /// 字符串格式  - 左对齐
        /// </summary>
        StringFormat format_left = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Near, FormatFlags = StringFormatFlags.LineLimit };
        /// <summary>
        /// 字符串格式  - 右对齐
        /// </summary>
        StringFormat format_right = new StringFormat() { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Near, FormatFlags = StringFormatFlags.LineLimit };
        /// <summary>
        /// 打印对象数据
        /// </summary>
        private List<PrintData> print_data_list = new List<PrintData>();
        /// <summary>
        /// 实例化打印帮助类
        /// </summary>
        /// <param name="list">打印数据集合</param>
        /// <param name="pd"></param>
        public PrintHelper(List<PrintData> list, PrintDocument pd) {
            // Pages are counted from 1: Print increments this before selecting items, so the first
            // call draws the items whose PageIndex is 1.
            current_pageindex = 0;
            _pd = pd;
            // The caller's list is held by reference, so items added to it later are still seen by
            // Print.
            print_data_list = list;
            // Counts distinct PageIndex values, not the largest one; for items tagged 1, 1, 2 and
            // 3 it is 3. DrawPageNumber prints it as the total page count.
            page_size = list.GroupBy(i => i.PageIndex).Count();
        }
        /// <summary>
        /// 绘制标题
        /// </summary>
        /// <param name="g"></param>
        /// <param name="data"></param>
        private void DrawTitle(Graphics g, DataTitle data) {
            // The title is measured in the 24-point bold font so the cursor can move down by its
            // height plus row_spacing before drawing.
            SizeF s = g.MeasureString(data.Content, font_title1);
            current_toptobottom_height += s.Height + row_spacing;
            // x is half the full paper width, so the title is centred on the paper rather than on
            // the printable area; format_center also centres it vertically on the cursor.
            g.DrawString(data.Content, font_title1, Brushes.Black, papersize_width / 2, (float)current_toptobottom_height, format_center);
            // Fixed 30-unit gap below the title before the next top-down item.
            current_toptobottom_height += 30;
        }
        /// <summary>
        /// 绘制属性
        /// </summary>
        /// <param name="g"></param>
        /// <param name="datas"></param>
        private void DrawAttr(Graphics g, List<DataAttr> datas) {
            // Attributes are laid out two per row; item i (1-based) goes to column i % 2, with 0
            // mapped to 2.
            int column = 2;    //列数
            int size = Width / column;
            for (int i = 1; i <= datas.Count; i++) {
                int index = i - 1;
                int mod = i % column;
                mod = mod == 0 ? column : mod;
                Font f = datas[index].Font ?? font_text;
                // The cursor moves down only for the first item of each row, using that item's
                // height alone, so the second item shares its row's y; an odd count leaves the
                // last row with one item.
                if (mod == 1) {
                    SizeF s = g.MeasureString(datas[index].FieldName + datas[index].Content, f);
                    current_toptobottom_height += s.Height + row_spacing;
                }
                // x is the centre of the item's column: with Width 600, margin_left 50 and size
                // 300, column 1 gives 50 + 300 - 150 = 200 and column 2 gives 50 + 600 - 150 =
                // 500. An item's own Font and StringFormat replace the defaults.
                g.DrawString(datas[index].FieldName + datas[index].Content, f, Brushes.Black, margin_left + mod * size - size / 2, (float)current_toptobottom_height, datas[index].StringFormat ?? format_center);
            }
        }
        /// <summary>
        /// 绘制列表
        /// </summary>
        /// <param name="g"></param>
        /// <param name="dt"></param>
        private void DrawTable(Graphics g, DataTable dt)
        {
            // The 30-unit gap is added before the empty check, so a table with no rows still takes
            // that space but draws nothing, not even its headers.
            current_toptobottom_height += 30;
            //判断数据为空 则跳过
            if (dt.Rows.Count == 0)
            {
                return;
            }
            //计算表格
            int x = dt.Columns.Count;   //横
            // Each column gets an equal share of the printable width; integer division drops the
            // remainder, e.g. 600 / 7 gives 85.
            int size = Width / x;
            //表格 标题行
            SizeF s_col = g.MeasureString("示例", font_title4);
            current_toptobottom_height += s_col.Height;
            for (int i = 0; i < dt.Columns.Count; i++)
                g.DrawString(dt.Columns[i].ColumnName, font_title4, Brushes.Black, margin_left + (i + 1) * size - size / 2, (float)current_toptobottom_height, format_center);
            //表格分割线
            DrawLine(g, null);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Every row takes one text-font line plus row_spacing; cell text is not measured,
                // so longer or multi-line values get no extra room.
                s_col = g.MeasureString("示例", font_text);
                current_toptobottom_height += s_col.Height + row_spacing;
                // Cells use the same column centres as the headers; each value is formatted by
                // string interpolation, so DBNull prints as an empty string.
                for (int ii = 0; ii < dt.Columns.Count; ii++)
                    g.DrawString($"{dt.Rows[i][ii]}", font_text, Brushes.Black, margin_left + (ii + 1) * size - size / 2, (float)current_toptobottom_height, format_center);
            }
            //表格分割线
            DrawLine(g, null);
        }
        /// <summary>
        /// 绘制图片
        /// </summary>
        /// <param name="g"></param>
        /// <param name="img"></param>
        private void DrawImg(Graphics g, Image img) {
            // 30-unit gap above the image, whose top edge is then placed at the cursor.
            current_toptobottom_height += 30;
            // x centres the image on the full paper width; the image's own Width and Height are
            // used as the drawn size.
            g.DrawImage(img, (papersize_width - img.Width) / 2, (int)current_toptobottom_height, img.Width, img.Height);
            // The cursor ends at the image's bottom edge, so the next top-down item follows
            // directly below it.
            current_toptobottom_height += img.Height;
        }
        /// <summary>
        /// 绘制分割线
        /// </summary>
        /// <param name="g"></param>
        /// <param name="data"></param>
        private void DrawLine(Graphics g, DataLine data) {
            float location = 0;
            SizeF s_col = g.MeasureString("示例", font_text);
            // With no DataLine given, a rule spanning the printable width is built; RowMonopoly
            // keeps its default of true, so it moves the top cursor down by half a text line plus
            // row_spacing.
            if (data == null) {
                data = new DataLine { MarginTop = (int)(s_col.Height / 2 + row_spacing), MarginBottom = row_spacing, Left = margin_left, Right = margin_left + Width };
            } else {
                // Left and Right from callers are relative to the left margin. They are shifted in
                // a copy, so the caller's DataLine object keeps its values.
                data = new DataLine { MarginTop = data.MarginTop, MarginBottom = data.MarginBottom, Left = data.Left + margin_left, Right = data.Right + margin_left, DrawDirection = data.DrawDirection, RowMonopoly = data.RowMonopoly };
            }
            // For top-down lines, RowMonopoly decides whether the line takes space: when true the
            // cursor moves down by MarginTop and the line sits at the new cursor; when false the
            // line is drawn MarginTop below the cursor and the cursor stays where it was, as
            // DrawInputbox uses for its box line.
            if (data.DrawDirection == DrawDirection.TopToBottom) {
                if (data.RowMonopoly) {
                    current_toptobottom_height += data.MarginTop;
                    location = (float)current_toptobottom_height;
                } else {
                    location = (float)(current_toptobottom_height + data.MarginTop);
                }
            } else {
                // Bottom-up lines are placed from the bottom cursor using MarginBottom; only the
                // RowMonopoly case moves that cursor up.
                if (data.RowMonopoly) {
                    current_bottomtotop_height -= data.MarginBottom;
                    location = (float)(current_bottomtotop_height - data.MarginBottom);
                } else {
                    location = (float)(current_bottomtotop_height - data.MarginBottom);
                }
            }
            // Coordinates are truncated to whole units when the points are built.
            g.DrawLine(new Pen(Brushes.Black, 1), new Point(data.Left, (int)location), new Point(data.Right, (int)location));
        }
        /// <summary>
        /// 绘制页数
        /// </summary>
        /// <param name="g"></param>
        /// <param name="data"></param>
        private void DrawPageNumber(Graphics g, DataPageNumber data) {
            // {0} receives the total page count and {1} the current page; with the default text,
            // page 2 of 3 prints 共3页 第2页.
            string printpage = string.Format(data.PageStr, page_size, current_pageindex);
            // Only the height of a sample string is used, as the height of one text line.
            SizeF s_col = g.MeasureString("示例", font_text);
            // Left uses the left margin, Right the right edge of the printable area, and any other
            // value half the paper width, since margin_left + Width + margin_right equals
            // papersize_width. format_left uses Far alignment, so the text ends at this x.
            float location_x = data.BoxAlign == AlignType.Left ? margin_left : data.BoxAlign == AlignType.Right ? margin_left + Width : (margin_left + Width + margin_right) / 2;
            if (data.DrawDirection == DrawDirection.TopToBottom) {
                // Top-down: the cursor moves down one line and the text is drawn with its top at
                // the new cursor.
                current_toptobottom_height += s_col.Height + row_spacing;
                g.DrawString(printpage, font_text, Brushes.Black, location_x, (float)current_toptobottom_height, format_left);
            } else {
                // Bottom-up, the default for DataPageNumber: the cursor moves up one line first,
                // so the text sits just above whatever was placed lower before it.
                current_bottomtotop_height -= s_col.Height + row_spacing;
                g.DrawString(printpage, font_text, Brushes.Black, location_x, (float)current_bottomtotop_height, format_left);
            }

        }

        /// <summary>
        /// 绘制描述
        /// </summary>
        /// <param name="g"></param>
        /// <param name="datas"></param>
        private void DrawDescription(Graphics g, List<DataDescription> datas) {
            // Each description gets its own line: the cursor moves down by its measured text
            // height plus row_spacing, then the text is drawn from the left margin with
            // format_right, which uses Near alignment, unless the item supplies its own
            // StringFormat.
            for (int i = 0; i < datas.Count; i++) {
                SizeF s = g.MeasureString(datas[i].Content, font_text);
                current_toptobottom_height += s.Height + row_spacing;
                g.DrawString(datas[i].Content, font_text, Brushes.Black, margin_left, (float)current_toptobottom_height, datas[i].StringFormat ?? format_right);
            }
        }

        /// <summary>
        /// 绘制输入框
        /// </summary>
        /// <param name="g"></param>
        /// <param name="data"></param>
        private void DrawInputbox(Graphics g, DataInputbox data) {
            float location_x, location_y;
            SizeF s = g.MeasureString(data.Title, font_text);
            StringFormat format;
            int line_location_x;
            // One caption line is taken in the chosen direction, and location_y is the caption's
            // top edge in both directions.
            if (data.DrawDirection == DrawDirection.TopToBottom) {
                current_toptobottom_height += s.Height + row_spacing;
                location_y = (float)current_toptobottom_height;
            } else {
                current_bottomtotop_height -= s.Height + row_spacing;
                location_y = (float)current_bottomtotop_height;
            }
            // line_location_x is relative to the left margin because DrawLine adds margin_left
            // back. Left: the line starts one caption width in; a caption 80 wide with margin_left
            // 50 gives 80, drawn from 130, and the caption drawn with Far alignment at 130 ends
            // there.
            if (data.BoxAlign == AlignType.Left) {
                location_x = margin_left;
                format = format_left;
                line_location_x = (int)(location_x + s.Width - margin_left);
            } else if (data.BoxAlign == AlignType.Right) {
                location_x = margin_left + Width;
                format = format_right;
                line_location_x = (int)(location_x - data.Boxlength - margin_left);
            } else {
                // Any other alignment starts a third of the way across the printable width and
                // then lays out like Left.
                location_x = margin_left + Width / 3;
                format = format_left;
                line_location_x = (int)(location_x + s.Width - margin_left);
            }
            // MarginTop 0 with RowMonopoly false draws a top-down line at the caption's y without
            // moving the cursor; the negative MarginBottom puts a bottom-up line one text height
            // below the bottom cursor, at the caption's lower edge.
            DrawLine(g, new DataLine() { DrawDirection = data.DrawDirection, Left = line_location_x, Right = line_location_x + data.Boxlength, MarginTop = 0, MarginBottom = (int)(s.Height * -1), RowMonopoly = false });
            // For right alignment the caption x is shifted left by the box and text widths; otherwise
            // the caption ends where the line starts. It then depends on the chosen StringFormat.
            g.DrawString(data.Title, font_text, Brushes.Black, data.BoxAlign == AlignType.Right ? location_x - data.Boxlength - s.Width : location_x + s.Width, location_y, format);
        }
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="g"></param>
        public bool Print(Graphics g) {
            // Each call handles the next page, so calls must come in page order from the first;
            // nothing resets the counter, so one instance serves one pass through the document.
            current_pageindex += 1;                             //当前页数
            // Both cursors restart for every page: top-down items begin at the top margin and
            // bottom-up items at papersize_height - margin_bottom.
            current_toptobottom_height = margin_top;            //打印高度 - 起始位置为上边距
            current_bottomtotop_height = margin_top + Height;   //打印高度 - 底部位置
            // FindAll keeps list order, and all draw methods share the cursors, so a page's items
            // are laid out in the order they appear in the list.
            List<PrintData> list = print_data_list.FindAll(i => i.PageIndex == current_pageindex);
            if (list != null && list.Count > 0) {
                foreach (PrintData it in list) {
                    // Content is cast to the type that matches DataType; a mismatch throws
                    // InvalidCastException, and a DataType with no case draws nothing.
                    switch (it.DataType) {
                        case PrintDataType.Title:
                            DataTitle title = (DataTitle)it.Content;
                            DrawTitle(g, title);
                            break;
                        case PrintDataType.Attr:
                            List<DataAttr> attr = (List<DataAttr>)it.Content;
                            DrawAttr(g, attr);
                            break;
                        case PrintDataType.Line:
                            DataLine line = (DataLine)it.Content;
                            DrawLine(g, line);
                            break;
                        case PrintDataType.Table:
                            DataTable table = (DataTable)it.Content;
                            DrawTable(g, table);
                            break;
                        case PrintDataType.Img:
                            Image img = (Image)it.Content;
                            DrawImg(g, img);
                            break;
                        case PrintDataType.Inputbox:
                            DataInputbox inputbox = (DataInputbox)it.Content;
                            DrawInputbox(g, inputbox);
                            break;
                        case PrintDataType.PageNumber:
                            DataPageNumber pagenumber = (DataPageNumber)it.Content;
                            DrawPageNumber(g, pagenumber);
                            break;
                        case PrintDataType.Description:
                            List<DataDescription> description = (List<DataDescription>)it.Content;
                            DrawDescription(g, description);
                            break;
                    }
                }
            }
            // True when any item is tagged with the next index; if an index is skipped, printing
            // stops at that gap even though later pages have items.
            return print_data_list.Exists(i => i.PageIndex == current_pageindex + 1);
        }
    }

    /// <summary>
    /// 打印类型
    /// </summary>
    public class PrintData {
        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex { get; set; }
        /// <summary>
        /// 打印项类型
        /// </summary>
        public PrintDataType DataType { get; set; }
        /// <summary>
        /// 打印内容
        /// </summary>
        public object Content { get; set; }
    }

    /// <summary>
    /// 数据基础类
    /// </summary>
    public class BaseData {
        /// <summary>
        /// 字体样式
        /// </summary>
        public Font Font { get; set; }
        /// <summary>
        /// 字符格式
        /// </summary>
        public StringFormat StringFormat { get; set; }
    }

    /// <summary>
    /// 标题数据类
    /// </summary>
    public class DataTitle : BaseData {
        public string Content { get; set; }
    }
    /// <summary>
    /// 属性数据类
    /// </summary>
    public class DataAttr : BaseData {
        /// <summary>
        /// 字段名
        /// </summary>
        public string FieldName { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }
    }
    /// <summary>
    /// 分割线数据类
    /// </summary>
    public class DataLine {
        /// <summary>
        /// 上边距
        /// </summary>
        public int? MarginTop { get; set; }
        /// <summary>
        /// 下边距
        /// </summary>
        public int? MarginBottom { get; set; }
        /// <summary>
        /// 左边大小
        /// </summary>
        public int Left { get; set; }
        /// <summary>
        /// 右边大小
        /// </summary>
        public int Right { get; set; }
        /// <summary>
        /// 绘制方向
        /// </summary>
        public DrawDirection DrawDirection { get; set; }
        /// <summary>
        /// 独占行
        /// </summary>
        public bool RowMonopoly { get; set; } = true;
    }
    /// <summary>
    /// 输入框数据类
    /// </summary>
    public class DataInputbox {
        /// <summary>
        /// 独占行
        /// </summary>
        public bool RowMonopoly { get; set; }
        /// <summary>
        /// 内容框大小
        /// </summary>
        public int Boxlength { get; set; } = 50;
        /// <summary>
        /// 输入框对齐位置
        /// </summary>
        public AlignType BoxAlign { get; set; }
        /// <summary>
        /// 提示文字
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 绘制方向
        /// </summary>
        public DrawDirection DrawDirection { get; set; }
    }

    /// <summary>
    /// 描述数据类
    /// </summary>
    public class DataDescription : BaseData {
        public string Content { get; set; }
    }
    /// <summary>
    /// 页码数据类
    /// </summary>
    public class DataPageNumber {
        /// <summary>
        /// 页码
        /// </summary>
        public string PageStr { get; set; } = "共{0}页 第{1}页";
        /// <summary>
        /// 页码对齐位置
        /// </summary>
        public AlignType BoxAlign { get; set; }
        /// <summary>
        /// 绘制方向
        /// </summary>
        public DrawDirection DrawDirection { get; set; } = DrawDirection.BottomToTop;
    }
}
