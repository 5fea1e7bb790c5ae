/*
 * Loads the window's markup-defined controls; button1_Click then sets label1's content to a fixed
 * message.
 */
using System.Windows;
using System.Windows.Controls;

namespace WpfDemo
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>

    public partial class Window1 : Window
    {
        public Window1()
        {
            // Must run first: it assigns label1, which button1_Click later writes to.
            InitializeComponent();
        }
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            label1.Content = "Spread is a great control";
        }
    }
}
