namespace ZenroZo.Resources {
    using System;
    
    
    /// <summary>
    ///   Uma classe de recurso de tipo de alta segurança, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Essa classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta, como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AppResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache utilizada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenroZo.Resources.AppResources", typeof(AppResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do encadeamento atual para todas as
        ///   pesquisas de recursos que usam essa classe de recurso fortemente tipada.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a About.
        /// </summary>
        public static string lbAbout {
            get {
                return ResourceManager.GetString("lbAbout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Conta.
        /// </summary>
        public static string lbAccount {
            get {
                return ResourceManager.GetString("lbAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Eliminar Favorito.
        /// </summary>
        public static string lbDeleteFavorite {
            get {
                return ResourceManager.GetString("lbDeleteFavorite", resourceCulture);
            }
        }

        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Introduza o codigo de ativação que lhe foi enviado para o e-mail.
        /// </summary>
        public static string lbEnterCode {
            get {
                return ResourceManager.GetString("lbEnterCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Favoritos.
        /// </summary>
        public static string lbFavorites {
            get {
                return ResourceManager.GetString("lbFavorites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Página Inicial.
        /// </summary>
        public static string lbHome {
            get {
                return ResourceManager.GetString("lbHome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Informação.
        /// </summary>
        public static string lbInfo {
            get {
                return ResourceManager.GetString("lbInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Gravado.
        /// </summary>
        public static string lbInsertFavorite {
            get {
                return ResourceManager.GetString("lbInsertFavorite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a A ler informação. Aguarde...
        /// </summary>
        public static string lbLoading {
            get {
                return ResourceManager.GetString("lbLoading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Guia rápido.
        /// </summary>
        public static string lbQuickGuide {
            get {
                return ResourceManager.GetString("lbQuickGuide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Motor de pesquisa.
        /// </summary>
        public static string lbSearchEngine {
            get {
                return ResourceManager.GetString("lbSearchEngine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Marca.
        /// </summary>
        public static string lbSearchMake {
            get {
                return ResourceManager.GetString("lbSearchMake", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Modelo.
        /// </summary>
        public static string lbSearchModel {
            get {
                return ResourceManager.GetString("lbSearchModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Tamanho pneu.
        /// </summary>
        public static string lbSearchTire {
            get {
                return ResourceManager.GetString("lbSearchTire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Ano.
        /// </summary>
        public static string lbSearchYear {
            get {
                return ResourceManager.GetString("lbSearchYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Guardar um o veiculo que deseja utilizar no dispositivo.
        /// </summary>
        public static string lbSelectAVehicle {
            get {
                return ResourceManager.GetString("lbSelectAVehicle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecione os critérios que deseja pesquisar.
        /// </summary>
        public static string lbSelectDesiredService {
            get {
                return ResourceManager.GetString("lbSelectDesiredService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecione o veículo a que mais se pareça com seu veículo.
        /// </summary>
        public static string lbSelectVehicle {
            get {
                return ResourceManager.GetString("lbSelectVehicle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Registe-se String de texto de Stap 1.
        /// </summary>
        public static string lbStep1 {
            get {
                return ResourceManager.GetString("lbStep1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Link enviado no seu email para registo String de texto de Stap 1.
        /// </summary>
        public static string lbStep2 {
            get {
                return ResourceManager.GetString("lbStep2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Nova conta String de texto de Stap 1.
        /// </summary>
        public static string lbStep3 {
            get {
                return ResourceManager.GetString("lbStep3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Novo codigo de ativação String de texto de Stap 1.
        /// </summary>
        public static string lbStep4 {
            get {
                return ResourceManager.GetString("lbStep4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Login e Acesso String de texto de Stap 1.
        /// </summary>
        public static string lbStep5 {
            get {
                return ResourceManager.GetString("lbStep5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Informação do veículo.
        /// </summary>
        public static string lbVehicleInformationTitle {
            get {
                return ResourceManager.GetString("lbVehicleInformationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Versão.
        /// </summary>
        public static string lbVersion {
            get {
                return ResourceManager.GetString("lbVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Histórico de versões.
        /// </summary>
        public static string lbVersionHistory {
            get {
                return ResourceManager.GetString("lbVersionHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Bem vindo!.
        /// </summary>
        public static string lbWelcome {
            get {
                return ResourceManager.GetString("lbWelcome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não existe ligação à internet, por favor verifique a sua ligação!.
        /// </summary>
        public static string lbWifiConnection {
            get {
                return ResourceManager.GetString("lbWifiConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Email.
        /// </summary>
        public static string phValidEmail {
            get {
                return ResourceManager.GetString("phValidEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a codigo string_de_texto.
        /// </summary>
        public static string txtEnterCode {
            get {
                return ResourceManager.GetString("txtEnterCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Login.
        /// </summary>
        public static string txtLogin {
            get {
                return ResourceManager.GetString("txtLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Endereco Email Inválido.
        /// </summary>
        public static string txtValidEmail {
            get {
                return ResourceManager.GetString("txtValidEmail", resourceCulture);
            }
        }
    }
}
