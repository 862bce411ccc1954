/*
 * Ribbon gallery that lists the registered diagram themes and paints each cell's image itself.
 * Each preview shows a big square in the theme's first variant style with sample text, a diagonal
 * stack of three small squares in the other variant styles, and an arrow in the first connector
 * style. InitGalleries adds one item per theme to an eight-column grid.
 * OnGalleryCustomDrawItemImage sends theme items to DrawThemeItem, which places a fixed-width
 * drawing area in the cell and draws the squares before the arrow. The order matters because the
 * arrow reads square positions that the squares pass stores in shared rectangle fields.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Drawing.Drawing2D;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Themes;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraDiagram.Menu;
using DevExpress.XtraDiagram.Utils;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraBars.Utils;

namespace DevExpress.XtraDiagram.Bars {
    #region DiagramCommandThemesBarGalleryItem
    public class DiagramCommandThemesBarGalleryItem : DiagramCommandGalleryBarItem<DiagramTheme> {
        /// <summary>
        /// Eight themes per row; InitGalleries derives the row count from this value.
        /// </summary>
        const int defaultColumnsCount = 8;

        readonly DiagramItem shape;
        readonly DiagramItem connector;
        readonly Size bigSquareSize;
        /// <summary>
        /// The size stays fixed; only Location changes. DrawBigSquare sets it on each draw, and
        /// DrawSmallSquars and DrawArrow read it afterwards.
        /// </summary>
        Rectangle bigSquareDrawingRectangle;
        readonly Size smallSquareSize;
        /// <summary>
        /// DrawSmallSquars sets Location to the bottom-right small square, and DrawArrow then reads
        /// it as the arrow's target.
        /// </summary>
        Rectangle smallSquareDrawingRectangle;
        readonly StringFormat drawingTextFormat;
        readonly string drawingText;
        /// <summary>
        /// These four offsets are the diagonal step between the small squares and the inset of the
        /// stack into the big square, all computed in the constructor.
        /// </summary>
        readonly int wSmallSquareOffset;
        readonly int hSmallSquareOffset;
        readonly int wBigSquareOffset;
        readonly int hBigSquareOffset;
        /// <summary>
        /// Smallest area that holds the big square plus the small-square stack.
        /// </summary>
        readonly int minSquaresDrawingWidth;
        readonly int minSquaresDrawingHeight;

        public DiagramCommandThemesBarGalleryItem() {
            bigSquareSize = new Size(34, 34);
            smallSquareSize = new Size(16, 16);
            bigSquareDrawingRectangle = new Rectangle(new Point(0, 0), bigSquareSize);
            smallSquareDrawingRectangle = new Rectangle(new Point(0, 0), smallSquareSize);
            drawingTextFormat = new StringFormat();
            
            drawingTextFormat.Alignment = StringAlignment.Near;
            drawingTextFormat.LineAlignment = StringAlignment.Far;
            // Integer division gives 16 / 3 = 5 for both small offsets, 34 / 4 = 8 for the
            // horizontal big offset, and 34 / 8 = 4 for the vertical one.
            wSmallSquareOffset = smallSquareSize.Width / 3;
            hSmallSquareOffset = smallSquareSize.Height / 3;
            wBigSquareOffset = bigSquareSize.Width / 4;
            hBigSquareOffset = bigSquareSize.Height / 8;
            drawingText = "Aa";

            // The width runs from the big square's left edge to the right edge of the farthest
            // small square: 34 - 8 + 2 * 5 + 16 = 52, which beats 34. The height compares 4 + 2 *
            // 5 + 16 = 30 with 34 and keeps 34.
            minSquaresDrawingWidth = Math.Max( bigSquareSize.Width - wBigSquareOffset + 2 * wSmallSquareOffset + smallSquareSize.Width, bigSquareSize.Width);
            minSquaresDrawingHeight = Math.Max(hBigSquareOffset + 2 * hSmallSquareOffset + smallSquareSize.Height, bigSquareSize.Height);

            // The shape and connector are created here and released in Dispose, along with the
            // string format.
            shape = new DiagramShape(BasicShapes.Rectangle, 0, 0, 32, 32, drawingText);
            connector = new DiagramConnector(ConnectorType.Curved);
        }
        protected override void Dispose(bool disposing) {
            drawingTextFormat.Dispose();
            shape.Dispose();
            connector.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Hides group captions in the drop-down gallery.
        /// </summary>
        protected override bool DropDownGalleryShowGroupCaption { get { return false; } }
        protected override void InitGalleries() {
            base.InitGalleries();
            Gallery.ColumnCount = defaultColumnsCount;
            int rowCount = 1;
            // Rows are the ceiling of the theme count divided by 8. For example, 10 themes give
            // ceil(1.25) = 2. If Themes is null, the default of 1 stands; with no themes the
            // result is 0, and Math.Max lifts it to 1.
            if(ThemeRegistrator.Themes != null)
                rowCount = (int)Math.Ceiling(ThemeRegistrator.Themes.Count() / (double)defaultColumnsCount);
            Gallery.RowCount = Math.Max(1, rowCount);
            DiagramGalleryItem<DiagramTheme> item;
            foreach(var theme in ThemeRegistrator.Themes) {
                // Wraps the theme in a gallery item; the theme name serves as both caption and
                // hint.
                item = new DiagramGalleryItem<DiagramTheme>(theme);
                item.Caption = theme.Name;
                item.Hint = theme.Name;
                AddItemInGroup(item);
            }
        }
        protected override void OnGalleryCustomDrawItemImage(GalleryItemCustomDrawEventArgs e) {
            base.OnGalleryCustomDrawItemImage(e);
            // Only theme items are painted here and flagged Handled. Any other item is left to the
            // base drawing.
            var item = e.Item as DiagramGalleryItem<DiagramTheme>;
            if(item == null) return;
            var viewInfo = e.ItemInfo as GalleryItemViewInfo;
            DrawThemeItem(item, e.Cache.Graphics, viewInfo.ImageBounds);
            e.Handled = true;
        }

        /// <summary>
        /// The offsets are computed on the first draw, with -1 meaning not yet computed, and are
        /// reused for every later item. They therefore assume each item's image bounds match the
        /// first item's size.
        /// </summary>
        private int xOffset = -1;
        private int yOffset = -1;
        void DrawThemeItem(DiagramGalleryItem<DiagramTheme> item, Graphics graphics, Rectangle bounds) {
            var currentTheme = item.ItemValue;
            // The drawing indexes variant styles 0 to 3, so a theme with any other count is
            // skipped and its cell gets no preview.
            if(currentTheme.VariantShapeStyles.Count != 4) return;
            Rectangle drawingRectangle = CalculateDrawingRectangle(bounds);

            // The squares must be drawn first, because DrawArrow reads the big and small rectangle
            // locations that this call stores.
            DrawSquars(currentTheme, drawingRectangle, graphics);
            DrawArrow(currentTheme, drawingRectangle, graphics);
        }
        protected virtual Rectangle CalculateDrawingRectangle(Rectangle bounds) {
            if (xOffset == -1) {
                // Example: image bounds of 60 x 40 at (0, 0) give xOffset (60 - 52) / 2 = 4 and
                // yOffset (40 - 34) / 2 = 3, so the area is (4, 3, 52, 37). Bounds no larger than
                // the minimum get an offset of 0. The width is always 52, and the height is
                // bounds.Height - yOffset.
                xOffset = bounds.Width > minSquaresDrawingWidth ? (bounds.Width - minSquaresDrawingWidth) / 2 : 0;
                yOffset = bounds.Height > minSquaresDrawingHeight ? (bounds.Height - minSquaresDrawingHeight) / 2 : 0;
            }
            return new Rectangle(bounds.X + xOffset, bounds.Y + yOffset, minSquaresDrawingWidth, bounds.Height - yOffset);
        }
        void DrawArrow(DiagramTheme currentTheme, Rectangle drawingRectangle, Graphics graphics) {
            var path = new GraphicsPath();
            // The path runs down from the big square's bottom center to halfway between that
            // bottom and the area's bottom, across to the center of the bottom-right small square,
            // then to that square's bottom edge, where the arrow cap sits. In the 60 x 40 example
            // it goes (21, 37) to (21, 38) to (48, 38) to (48, 33), so the last segment points up.
            int horizontalAlignment = bigSquareDrawingRectangle.X + bigSquareDrawingRectangle.Width / 2;
            int upperY = bigSquareDrawingRectangle.Bottom;
            int lowerY = bigSquareDrawingRectangle.Bottom + (drawingRectangle.Bottom - bigSquareDrawingRectangle.Bottom) / 2;
            path.AddLine(horizontalAlignment, upperY, horizontalAlignment, lowerY);
            int horizontalEnd = smallSquareDrawingRectangle.X + smallSquareDrawingRectangle.Width / 2;
            path.AddLine(horizontalAlignment, lowerY, horizontalEnd, lowerY);
            int pathEndY = smallSquareDrawingRectangle.Bottom;
            path.AddLine(horizontalEnd, lowerY, horizontalEnd, pathEndY);
            // The pen takes the foreground of the first connector style, and the using block
            // disposes it after drawing.
            using(var pen = DrawingHelper.GetDrawingPen(currentTheme.ConnectorStyles[0], brush => brush.Foreground)) {
                pen.EndCap = LineCap.ArrowAnchor;
                graphics.DrawPath(pen, path);
            }
        }
        void DrawSquars(DiagramTheme currentTheme, Rectangle drawingRectangle, Graphics graphics) {
            DrawBigSquare(currentTheme.VariantShapeStyles[0], currentTheme.FontSettings, drawingRectangle.Location, graphics);
            DrawSmallSquars(currentTheme, graphics);
        }
        void DrawSmallSquars(DiagramTheme currentTheme, Graphics graphics) {
            // The stack steps down and right, starting inside the big square's top-right corner.
            // With the big square at (4, 3), the squares land at last (30, 7), middle (35, 12) and
            // first (40, 17). First's right edge is 56, which is 4 + 52.
            var						lastSquarePosition = new Point(bigSquareDrawingRectangle.Right - wBigSquareOffset, bigSquareDrawingRectangle.Top + hBigSquareOffset);
            var						middleSquarePosition = new Point(lastSquarePosition.X + wSmallSquareOffset, lastSquarePosition.Y + hSmallSquareOffset);
            var						firstSquarePosition = new Point(middleSquarePosition.X + wSmallSquareOffset, middleSquarePosition.Y + hSmallSquareOffset);
            // Records the bottom-right square's position for DrawArrow.
            smallSquareDrawingRectangle.Location = firstSquarePosition;
            // Drawn in this order so that the square nearest the big one, in style 2, ends up on
            // top. Styles 1 to 3 go to the small squares; style 0 is used for the big square.
            DrawSmallSquare(currentTheme.VariantShapeStyles[3], firstSquarePosition, graphics);
            DrawSmallSquare(currentTheme.VariantShapeStyles[1], middleSquarePosition, graphics);
            DrawSmallSquare(currentTheme.VariantShapeStyles[2], lastSquarePosition, graphics);
        }
        void DrawSmallSquare(DiagramItemStyle diagramItemStyle, Point beginLocation, Graphics graphics) {
            Pen pen = DrawingHelper.GetDrawingPen(diagramItemStyle, brush => brush.Stroke);
            var brush = new SolidBrush(diagramItemStyle.Brush.Background);
            var borderRectangle = new Rectangle(beginLocation, smallSquareSize);
            DrawingHelper.DrawRectangle(graphics, borderRectangle, pen, brush);
            pen.Dispose();
            brush.Dispose();
        }
        void DrawBigSquare(DiagramItemStyle diagramItemStyle, DiagramFontSettings fontSettings, Point initPosition, Graphics graphics) {
            Pen pen = DrawingHelper.GetDrawingPen(diagramItemStyle, brush => brush.Stroke);
            var backgroundBrush = new SolidBrush(diagramItemStyle.Brush.Background);
            var foregroundBrush = new SolidBrush(diagramItemStyle.Brush.Foreground);
            var font = DrawingHelper.GetTextFont(fontSettings);
            // Moves the shared rectangle to the drawing area's top-left corner; the small squares
            // and the arrow are positioned from it.
            bigSquareDrawingRectangle.Location = initPosition;
            DrawingHelper.DrawRectangle(graphics, bigSquareDrawingRectangle, pen, backgroundBrush);
            // Draws the sample text in the theme font and the style's foreground colour.
            // drawingTextFormat places it at the near horizontal and far vertical edges of the
            // square.
            DrawingHelper.DrawText(graphics, bigSquareDrawingRectangle, font, foregroundBrush, drawingText, drawingTextFormat);
            pen.Dispose();
            backgroundBrush.Dispose();
            foregroundBrush.Dispose();
            font.Dispose();
        }
        protected override DiagramCommandId CommandId { get { return DiagramCommandId.Themes; } }
    }
    #endregion DiagramCommandThemesBarGalleryItem
}
