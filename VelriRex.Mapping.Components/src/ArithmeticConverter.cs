using System;
using System.Globalization;
using System.Windows.Data;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// Applies the operation in the converter parameter to a number: an operator (*, /, + or -)
    /// followed by the operand, e.g. "*0.1" turns 200 into 20. ConvertBack applies the inverse.
    /// </summary>
    public class ArithmeticConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Apply(value, Convert0(parameter), false);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Apply(value, Convert0(parameter), true);
        }

        private static string Convert0(object parameter)
        {
            return System.Convert.ToString(parameter, CultureInfo.InvariantCulture).Trim();
        }

        private static object Apply(object value, string operation, bool inverse)
        {
            double number = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            if (operation.Length < 2)
                return number;
            double operand = double.Parse(operation.Substring(1), CultureInfo.InvariantCulture);
            char op = operation[0];
            if (inverse)
                op = op == '*' ? '/' : op == '/' ? '*' : op == '+' ? '-' : '+';
            switch (op)
            {
                case '*': return number * operand;
                case '/': return number / operand;
                case '+': return number + operand;
                case '-': return number - operand;
                default: throw new FormatException("Unknown operation: " + operation);
            }
        }
    }
}
