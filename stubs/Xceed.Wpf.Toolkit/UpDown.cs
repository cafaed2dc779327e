// Stand-in for the up-down controls of the Extended WPF Toolkit (Xceed), which the NuGet registry here does not serve.
// Own code, written from MainWindow's use: SingleUpDown and ShortUpDown with Minimum, Maximum, Increment, Value and ValueChanged.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
	/// <summary>
	/// A numeric box made of a text box and two repeat buttons: the buttons and the Up and Down
	/// keys step Value by Increment, starting from Minimum when Value is null, and Enter or leaving
	/// the box parses the text in the current culture, re-showing the old value if parsing fails.
	/// Coercion clamps every value to Minimum through Maximum and runs again when either limit
	/// changes; each change rewrites the text and raises ValueChanged.
	/// </summary>
	public class SingleUpDown : UpDownBase<float>
	{
	}

	public class ShortUpDown : UpDownBase<short>
	{
	}

	public abstract class UpDownBase<T> : ContentControl where T : struct
	{
		public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(T), typeof(UpDownBase<T>),
			new FrameworkPropertyMetadata(typeof(T).GetField("MinValue").GetValue(null), LimitChanged));
		public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(T), typeof(UpDownBase<T>),
			new FrameworkPropertyMetadata(typeof(T).GetField("MaxValue").GetValue(null), LimitChanged));
		public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register("Increment", typeof(T), typeof(UpDownBase<T>),
			new FrameworkPropertyMetadata(Convert.ChangeType(1, typeof(T))));
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(T?), typeof(UpDownBase<T>),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, ValueChangedCallback, CoerceValue));
		public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble,
			typeof(RoutedPropertyChangedEventHandler<object>), typeof(UpDownBase<T>));

		private readonly TextBox text = new TextBox { VerticalContentAlignment = VerticalAlignment.Center };

		public T Minimum
		{
			get { return (T)GetValue(MinimumProperty); }
			set { SetValue(MinimumProperty, value); }
		}

		public T Maximum
		{
			get { return (T)GetValue(MaximumProperty); }
			set { SetValue(MaximumProperty, value); }
		}

		public T Increment
		{
			get { return (T)GetValue(IncrementProperty); }
			set { SetValue(IncrementProperty, value); }
		}

		public T? Value
		{
			get { return (T?)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		public event RoutedPropertyChangedEventHandler<object> ValueChanged
		{
			add { AddHandler(ValueChangedEvent, value); }
			remove { RemoveHandler(ValueChangedEvent, value); }
		}

		protected UpDownBase()
		{
			var up = new RepeatButton { Content = "\u25B2", FontSize = 7, Width = 16 };
			var down = new RepeatButton { Content = "\u25BC", FontSize = 7, Width = 16 };
			up.Click += (s, e) => Step(1);
			down.Click += (s, e) => Step(-1);
			text.PreviewKeyDown += Text_PreviewKeyDown;
			text.LostKeyboardFocus += (s, e) => Commit();

			var buttons = new UniformGrid { Columns = 1 };
			buttons.Children.Add(up);
			buttons.Children.Add(down);
			var panel = new DockPanel();
			DockPanel.SetDock(buttons, Dock.Right);
			panel.Children.Add(buttons);
			panel.Children.Add(text);
			Content = panel;
			Focusable = false;
		}

		private void Text_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Up)
				Step(1);
			else if (e.Key == Key.Down)
				Step(-1);
			else if (e.Key == Key.Enter)
				Commit();
			else
				return;
			e.Handled = true;
		}

		private void Step(int direction)
		{
			double start = (Value != null) ? Convert.ToDouble(Value.Value) : Convert.ToDouble(Minimum);
			Value = FromDouble(start + direction * Convert.ToDouble(Increment));
		}

		private void Commit()
		{
			double typed;
			if (double.TryParse(text.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out typed))
				Value = FromDouble(typed);
			ShowValue();
		}

		private T FromDouble(double value)
		{
			value = Math.Max(Convert.ToDouble(Minimum), Math.Min(Convert.ToDouble(Maximum), value));
			return (T)Convert.ChangeType(value, typeof(T));
		}

		private void ShowValue()
		{
			text.Text = (Value != null) ? Convert.ToString(Value.Value, CultureInfo.CurrentCulture) : "";
		}

		private static void LimitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			d.CoerceValue(ValueProperty);
		}

		private static object CoerceValue(DependencyObject d, object value)
		{
			return (value == null) ? null : (object)((UpDownBase<T>)d).FromDouble(Convert.ToDouble(value));
		}

		private static void ValueChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var box = (UpDownBase<T>)d;
			box.ShowValue();
			box.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
		}
	}
}
