// log4net reads its settings from the site's Web.config (section log4net).
[assembly: log4net.Config.XmlConfigurator]
