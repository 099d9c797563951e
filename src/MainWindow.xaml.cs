/*
 * Computes microstrip patch antenna dimensions in a WPF window: the calculate handler parses
 * frequency, substrate height and permittivity, rescales them to SI units, calls PatchCalc to fill
 * the shared fields, then writes the results back in millimetres and Ohm. The other handlers reset
 * the fields, switch between the main and about panels, drag, minimize or close the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Threading;


namespace SLPatchCalculator
{
    /// <summary>
    /// Logique d'interaction pour MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Shared state between CalculateBtn_Click and PatchCalc, all in SI units (Hz, metres, Ohm)
        /// while PatchCalc runs.
        /// </summary>
        double f0;
        double Er;
        double H;
        double W;
        double Eeff;
        double L;
        double Lambda;
        double y50;
        double Zin;      
        /// <summary>
        /// Five-decimal Pi, so results differ slightly from ones computed with Math.PI.
        /// </summary>
        const double Pi = 3.14159;

        //fonctions des boutons de l'application
        private void AboutBtn_Click(object sender, RoutedEventArgs e)
        {
            Panel2.Visibility = Visibility.Visible;
            Panel1.Visibility = Visibility.Hidden;
        }

        private void MinimizeBtn_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }
       
        private void CloseAppBtn_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }
        //Fin des fonctions boutons



        public MainWindow()
        {
            InitializeComponent();
            
            //Pour colmater la différence de format numerique entre le francais et l'anglais,
            //on force l'application à utiliser le format anglais
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                //Piloter le drag and drop de la fenetre
                this.DragMove();
        }

        //Fermer l'application
        private void CloseApp_Click(object sender, RoutedEventArgs e)
        {
            // Termine le processus aussitôt avec le code de sortie 0.
            Environment.Exit(0);
        }
        //Reset des champ d'entrée et de sortie
        private void NewCalcBtn_Click(object sender, RoutedEventArgs e)
        {
            FrTXT.Text = "";
            HTXT.Text = "";
            ErTXT.Text = "";
            Wlabel.Content = "";
            Llabel.Content = "";
            y50label.Content = "";
            Zinlabel.Content = "";
            MessageLabel.Content = "";
        }

        //Calcul
        private void CalculateBtn_Click(object sender, RoutedEventArgs e)
        {

            // Outputs are cleared first so a failed parse or rejected input leaves no stale
            // results on screen.
            Wlabel.Content = "";
            Llabel.Content = "";
            y50label.Content = "";
            Zinlabel.Content = "";
            MessageLabel.Content = "";
            try
            {
                f0 = Double.Parse(FrTXT.Text);
                H = Double.Parse(HTXT.Text);
                Er = Double.Parse(ErTXT.Text);
                

                    // Non-short-circuit & evaluates all three tests; a permittivity of zero is
                    // accepted.
                    if ((f0 > 0) & (H > 0) & (Er >= 0))
                    {
                        // Inputs are taken as GHz and mm, e.g. 2.4 becomes 2.4E9 Hz and 1.6
                        // becomes 0.0016 m.
                        f0 *= 1E9;
                        H /= 1000;
                        PatchCalc();

                        Llabel.Content = (L * 1000).ToString("0.00 mm");
                        Wlabel.Content = (W * 1000).ToString("0.00 mm");
                        y50label.Content = (y50 * 1000).ToString("0.00 mm");
                        Zinlabel.Content = Zin.ToString("0.00 Ohm");
                    }
                    else
                    {
                        MessageLabel.Content = "Calcul impossible, verifier vos valeurs SVP";
                    }
               
            }
            catch (Exception)
            {
                // Reached when Double.Parse throws, for example on an empty or non-numeric field.
                MessageLabel.Content = "Calcul impossible, verifier vos valeurs SVP";
            }
        }
        

        /// <summary>
        /// Opens the link with the system's default handler; Handled stops the hyperlink from
        /// navigating itself.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;

        }

        private void ReturnAboutBtn_Click(object sender, RoutedEventArgs e)
        {
            Panel2.Visibility = Visibility.Hidden;
            Panel1.Visibility = Visibility.Visible;
        }
        public void PatchCalc()
        {
            // 1.5E8 is half the speed of light; for 2.4E9 Hz and Er 4.4 this gives
            // 1.5E8/(2.4E9·1.643) ≈ 0.0380 m.
            W = 1.5E8 / (f0 * Math.Sqrt((Er + 1) / 2));
            Eeff = 0.5 * (Er + 1) + 0.5 * (Er - 1) / Math.Sqrt(1 + 12 * (H / W));
            // Free-space half wavelength in the effective medium minus twice the fringing
            // extension (2·0.412·H).
            L = 1.5E8 / (f0 * Math.Sqrt(Eeff)) - 0.824 * H * (((Eeff + 0.3) * (W / H + 0.264)) / ((Eeff - 0.258) * (W / H + 0.8)));
            Lambda = 3E8 / f0;
            // The bracket multiplies its term by zero, so it equals 1 and Zin reduces to
            // 60·Lambda/W, about 197 Ohm for Lambda 0.125 m and W 0.0380 m.
            Zin = 1 / (2 * (W / (120 * Lambda)) * (1 - 0 * ((2 * Pi * H / Lambda) * (2 * Pi * H / Lambda))));
            // Inset depth where the cos² impedance profile falls to 50 Ohm; if Zin is below 50,
            // the square root exceeds 1 and Acos gives NaN.
            y50 = Math.Acos(Math.Sqrt(50 / Zin)) * (L / Pi);
        }
    }
    class PatchCalc{ }
}
