using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views.SearchQueryPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ButtonWithWaitingDots : Xamarin.Forms.AbsoluteLayout
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
          propertyName: "Command",
          returnType: typeof(Xamarin.Forms.Command),
          declaringType: typeof(ButtonWithWaitingDots),
          defaultValue: default(Xamarin.Forms.Command),
          defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Typed as Command rather than ICommand, so only a Xamarin.Forms.Command instance can be
        /// bound here.
        /// </summary>
        public Xamarin.Forms.Command Command
        {
            set { SetValue(CommandProperty, value); }
            get { return (Xamarin.Forms.Command)GetValue(CommandProperty); }
        }

        public static readonly BindableProperty TextProperty = BindableProperty.Create(
           propertyName: "Text",
           returnType: typeof(string),
           declaringType: typeof(ButtonWithWaitingDots),
           defaultValue: default(string),
           defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnTextSourceChanged);

        public string Text
        {
            set { SetValue(TextProperty, value); }
            get { return (string)GetValue(TextProperty); }
        }

        public static readonly BindableProperty AnimateProperty = BindableProperty.Create(
         propertyName: "Animate",
         returnType: typeof(bool),
         declaringType: typeof(ButtonWithWaitingDots),
         defaultValue: default(bool),
         defaultBindingMode: BindingMode.TwoWay, propertyChanged: AnimatedPropertyChanged);

        public bool Animate
        {
            set { SetValue(AnimateProperty, value); }
            get { return (bool)GetValue(AnimateProperty); }
        }

        // Indique si l'effet waiting_animation_dot est en cours
        private bool _running;

        // Quand la valeur du Text de la source change, on l'interprète dans le bouton
        private static void OnTextSourceChanged(BindableObject bindable, object oldVal, object newVal)
        {
            string value = newVal as string;
            // A null or empty Text leaves the current button label unchanged.
            if (!string.IsNullOrEmpty(value))
            {
                var control = ((ButtonWithWaitingDots)bindable);
                control.BoutonRouge.Text = value;
            }
        }

        // Quand la valeur de la source de la propriété Animate à tru ou rfalse, on lance ou stoppe l'animation
        private static void AnimatedPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Any value other than true, including null, stops the dots. StartAnimation is not
            // awaited, so it catches its own exceptions.
            if (newValue is bool animated && animated == true)
            {
                ((ButtonWithWaitingDots)bindable).StartAnimation();
            }
            else
            {
                ((ButtonWithWaitingDots)bindable).StopAnimation();
            }
        }

        // Stop l'animation des 3 points en cours
        private void StopAnimation()
        {
            LeftDot.IsVisible = false;
            MidleDot.IsVisible = false;
            RightDot.IsVisible = false;
            _running = false;
            // Restores the label from Text, because StartAnimation blanks it while the dots show.
            BoutonRouge.Text = Text;
        }

        // Lance l'animation des 3 points
        private async Task StartAnimation()
        {
            try
            {
                // The label is blanked before the running check, so it is blanked even when a loop
                // is already active.
                BoutonRouge.Text = "";
                // On s'assure que l'animation ne soit pas déjà en cours
                if (_running)
                {
                    // Only one loop may run at a time, so a second start returns here.
                    return;
                }

                // On rend les 3 points visibles
                LeftDot.IsVisible = true;
                MidleDot.IsVisible = true;
                RightDot.IsVisible = true;

                // This caps the loop at 100 cycles. Each cycle is six 250 ms fades, or 1.5 s, so
                // the cap is about 150 s.
                int secureBreak = 0;
                _running = true;

                // On initialise le premier point a 1 et les deux autres a mi transparence
                LeftDot.Opacity = 1;
                MidleDot.Opacity = 0.5;
                RightDot.Opacity = 0.5;

                // tant que l'animation tourne
                while (_running && secureBreak < 100)
                {
                    // le 2au middle passe à 1
                    await MidleDot.FadeTo(1, 250);
                    // le 1er gauche pass à transparent
                    await LeftDot.FadeTo(0.5, 250);
                    // le 3eme passe à 1
                    await RightDot.FadeTo(1, 250);
                    // le milieu repasse a 0.5
                    await MidleDot.FadeTo(0.5, 250);
                    // la gauche repasse à 1
                    await LeftDot.FadeTo(1, 250);
                    // la droite repase à 0.5
                    await RightDot.FadeTo(0.5, 250);
                    secureBreak++;
                }

                // on annné les animations pour chacun des 3 points
                LeftDot.CancelAnimations();
                MidleDot.CancelAnimations();
                RightDot.CancelAnimations();
            }
            catch (Exception)
            {
                // On any failure, the dots are hidden and the label is restored.
                StopAnimation();
            }
        }

        public ButtonWithWaitingDots()
        {
            InitializeComponent();
            // On les rend invisibles
            LeftDot.IsVisible = false;
            MidleDot.IsVisible = false;
            RightDot.IsVisible = false;
            // On passe la comand transmises à la commande du composant
            BoutonRouge.Command = new Xamarin.Forms.Command(() => Execute(Command));
        }

        [Utilities.AOP.SafeCommand.SafeCommand]
        public static void Execute(Xamarin.Forms.Command command)
        {
            // A tap does nothing when no command is bound or when CanExecute(null) returns false.
            if (command == null)
                return;

            if (command.CanExecute(null))
            {
                command.Execute(null);
            }
        }
    }
}
