// Namespaces that the scripts import but that hold nothing they use.
namespace FentaRen.Events { }
namespace FentaRen.NGUIGenericComponentes { }
namespace FentaRen.Serialization.Content.Experiences.Steps { }
namespace FentaRen.Serialization.Content.Experiences.Steps.Target { }
namespace Cyrinor.FentaRen.FentaRen.Exceptions { }
namespace Cyrinor.FentaRen.FentaRen.Common { }
namespace Cyrinor.FentaRen.Utilities { }
namespace Cyrinor.FentaRen.Assets.Scripts.org.fentaren.common.navigation { }
