namespace VelriRex.Mapping.Components.UnDoRedo
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;

    /// <summary>
    /// Undo and redo history of a map canvas. Each step records an element that was inserted,
    /// deleted, moved or resized; Undo plays the latest step back on the canvas and hands it to
    /// Redo, and a new step clears what could be redone. A step pushed for index -1 holds a copy of
    /// the canvas itself (its background): Undo hands that copy back through the ref argument and
    /// keeps the one it replaces for Redo. changeEvent is raised after every change of the history.
    /// </summary>
    public class UnDo
    {
        private class Step
        {
            public Undostructure Info;
            public object Item;
            public MoveResizeStructure Shape;
            public PointCollection Points;
        }

        private readonly Stack<Step> undoSteps = new Stack<Step>();
        private readonly Stack<Step> redoSteps = new Stack<Step>();

        public event EventHandler changeEvent;

        public bool CanUndo
        {
            get { return undoSteps.Count > 0; }
        }

        public bool CanRedo
        {
            get { return redoSteps.Count > 0; }
        }

        /// <summary>
        /// The element at index was (or is about to be) removed from the canvas.
        /// </summary>
        public void PushInUnDoForDelete(int index, object element)
        {
            Push(new Step { Info = new Undostructure { IndexNumber = index, ActionType = action.Delete }, Item = element });
        }

        /// <summary>
        /// The element was added to the canvas.
        /// </summary>
        public void PushInUnDoForInsert(int index, UIElement element)
        {
            Push(new Step { Info = new Undostructure { IndexNumber = index, ActionType = action.Insert }, Item = element });
        }

        /// <summary>
        /// The element is about to be moved (or resized, when resized is true): its place and size
        /// before the change are kept; a polygon also keeps its points.
        /// </summary>
        public void PushInUnDoForMove(FrameworkElement element, bool resized)
        {
            Push(new Step
            {
                Info = new Undostructure { ActionType = resized ? action.Resize : action.Move },
                Shape = Capture(element),
                Points = element is Polygon ? ((Polygon)element).Points.Clone() : null
            });
        }

        public void Undo(ref Canvas canvas)
        {
            Replay(undoSteps, redoSteps, ref canvas);
        }

        public void Redo(ref Canvas canvas)
        {
            Replay(redoSteps, undoSteps, ref canvas);
        }

        public void ClearRedoThings()
        {
            redoSteps.Clear();
        }

        public void clearUnRedo()
        {
            undoSteps.Clear();
            redoSteps.Clear();
            OnChanged();
        }

        private void Push(Step step)
        {
            undoSteps.Push(step);
            redoSteps.Clear();
            OnChanged();
        }

        /// <summary>
        /// Plays the latest step of from on the canvas and pushes its opposite on to.
        /// </summary>
        private void Replay(Stack<Step> from, Stack<Step> to, ref Canvas canvas)
        {
            if (from.Count == 0)
                return;
            Step step = from.Pop();
            Step opposite = new Step { Info = step.Info, Item = step.Item };
            switch (step.Info.ActionType)
            {
                case action.Delete:
                    if (step.Info.IndexNumber < 0)
                    {
                        // The canvas copy comes back; the current one is kept for the opposite.
                        Canvas current = new Canvas { Background = canvas.Background };
                        canvas = (Canvas)step.Item;
                        opposite.Item = current;
                    }
                    else
                    {
                        canvas.Children.Insert(Math.Min(step.Info.IndexNumber, canvas.Children.Count), (UIElement)step.Item);
                    }
                    opposite.Info.ActionType = action.Insert;
                    break;
                case action.Insert:
                    if (step.Info.IndexNumber < 0)
                    {
                        Canvas current = new Canvas { Background = canvas.Background };
                        canvas = (Canvas)step.Item;
                        opposite.Item = current;
                    }
                    else
                    {
                        opposite.Info.IndexNumber = canvas.Children.IndexOf((UIElement)step.Item);
                        canvas.Children.Remove((UIElement)step.Item);
                    }
                    opposite.Info.ActionType = action.Delete;
                    break;
                default:
                    FrameworkElement element = step.Shape.UiElement;
                    opposite.Shape = Capture(element);
                    opposite.Points = element is Polygon ? ((Polygon)element).Points.Clone() : null;
                    element.Margin = new Thickness(step.Shape.margin.X, step.Shape.margin.Y, 0, 0);
                    if (!(element is Polygon))
                    {
                        element.Width = step.Shape.width;
                        element.Height = step.Shape.height;
                    }
                    if (step.Points != null)
                        ((Polygon)element).Points = step.Points;
                    break;
            }
            to.Push(opposite);
            OnChanged();
        }

        private static MoveResizeStructure Capture(FrameworkElement element)
        {
            return new MoveResizeStructure
            {
                UiElement = element,
                margin = new Point(element.Margin.Left, element.Margin.Top),
                width = element.Width,
                height = element.Height
            };
        }

        private void OnChanged()
        {
            if (changeEvent != null)
                changeEvent(this, EventArgs.Empty);
        }
    }
}
