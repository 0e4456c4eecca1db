// Stand-in for MELLALIN's REST back end, which can't be had here: a small HTTP service on 127.0.0.1
// that answers every address of src/Web.config's appSettings, keeps its data in memory seeded from
// datos.json, applies the back end's rules and appends each posted ErrorLog to a log file.
using System.Text.Json;
using DllEntityNetframework;
using DllNetframeworkLog;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();
var datos = JsonSerializer.Deserialize<Datos>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "datos.json")));
var archivoLog = builder.Configuration["log"] ?? Path.Combine(builder.Environment.ContentRootPath, "errores.log");
const int Activo = 1, Inactivo = 2, Pendiente = 3, Autorizado = 4, CambiarClave = 5, Habilitado = 6, Rechazado = 7;

Estado EstadoPorId(int id) => datos.Estados.First(e => e.IdEstado == id);
List<T> Filtrar<T>(IEnumerable<T> lista, Func<T, bool> condicion) { lock (datos) return lista.Where(condicion).ToList(); }

// Resuelve las descripciones de los catalogos; false si falta un dato o un id no existe.
bool CompletarTelefonosYMails(IList<Telefono> telefonos, IList<Mail> mails)
{
    foreach (var t in telefonos ?? new List<Telefono>())
        if ((t.TipoTelefono = datos.TiposTelefono.FirstOrDefault(x => x.IdTelefono == t.TipoTelefono?.IdTelefono)) == null) return false;
    return mails == null || mails.All(m => !string.IsNullOrWhiteSpace(m.CorreoElectronico));
}
bool CompletarEmpleado(Empleado e)
{
    e.TipoDocumento = datos.TiposDocumento.FirstOrDefault(x => x.IdTipoDocumento == e.TipoDocumento?.IdTipoDocumento);
    e.Sexo = datos.Sexos.FirstOrDefault(x => x.IdSexo == e.Sexo?.IdSexo);
    e.Pais = datos.Paises.FirstOrDefault(x => x.IdPais == e.IdPais);
    if (e.Rol != null) e.Rol.TipoRol = datos.TiposRol.FirstOrDefault(x => x.IdTipoRol == e.Rol.TipoRol?.IdTipoRol);
    e.Estado = EstadoPorId(e.Estado?.IdEstado ?? Activo);
    return e.TipoDocumento != null && e.Sexo != null && e.Pais != null && e.Rol?.TipoRol != null
        && !string.IsNullOrWhiteSpace(e.NroDocumento) && CompletarTelefonosYMails(e.Telefonos, e.CorreoElectronico);
}
bool CompletarProveedor(Proveedor p)
{
    p.TipoDocumento = datos.TiposDocumento.FirstOrDefault(x => x.IdTipoDocumento == p.TipoDocumento?.IdTipoDocumento);
    p.Estado = EstadoPorId(p.Estado?.IdEstado ?? Activo);
    foreach (var b in p.Bancos ?? new List<Banco>())
        if ((b.RazonSocial = datos.Bancos.FirstOrDefault(x => x.IdBanco == b.IdBanco)?.RazonSocial) == null) return false;
    return p.TipoDocumento != null && !string.IsNullOrWhiteSpace(p.NroDocumento) && CompletarTelefonosYMails(p.Telefonos, p.CorreoElectronico);
}
foreach (var e in datos.Empleados) CompletarEmpleado(e);
foreach (var p in datos.Proveedores) CompletarProveedor(p);

// Login
app.MapPost("/api/login/{usuario}", (string usuario, Login login) =>
{
    var emp = Filtrar(datos.Empleados, e => e.Login?.Userlogin == usuario && e.Login.Password == login?.Password).FirstOrDefault();
    return emp == null ? Results.NotFound() : Results.Ok(emp);
});
app.MapPut("/api/login/{idEmpleado:int}", (int idEmpleado, CambioClave cambio) =>
{
    lock (datos)
    {
        var emp = datos.Empleados.FirstOrDefault(e => e.IdEmpleado == idEmpleado);
        var login = cambio.Login;
        if (emp?.Login == null || emp.Login.Password != cambio.PasswordVieja) return Results.BadRequest("La clave anterior no es correcta");
        if (string.IsNullOrEmpty(login?.Password)) return Results.BadRequest("La clave nueva no puede ser vacia");
        emp.Login.Password = login.Password;
        emp.Login.IdPregunta = login.IdPregunta;
        emp.Login.RespuestaPregunta = login.RespuestaPregunta;
        emp.Login.IdEstado = Habilitado;
        return Results.Ok("Clave actualizada");
    }
});

// Log de errores
app.MapPost("/api/log", (ErrorLog errorLog) =>
{
    lock (archivoLog) File.AppendAllText(archivoLog, JsonSerializer.Serialize(errorLog) + Environment.NewLine);
    return Results.Ok();
});

// Catalogos y estados
app.MapGet("/api/sexo", () => datos.Sexos);
app.MapGet("/api/tipodocumento", () => datos.TiposDocumento);
app.MapGet("/api/pais", () => datos.Paises);
app.MapGet("/api/tipotelefono", () => datos.TiposTelefono);
app.MapGet("/api/preguntasecreta", () => datos.PreguntasSecretas);
app.MapGet("/api/tiporol", () => datos.TiposRol);
app.MapGet("/api/banco", () => datos.Bancos);
app.MapGet("/api/tipoproducto", () => datos.TiposProducto);
app.MapGet("/api/tipoproducto/{id:int}", (int id) =>
    datos.TiposProducto.FirstOrDefault(t => t.IdTipoProducto == id) is TipoProducto t ? Results.Ok(t) : Results.NotFound());
app.MapGet("/api/unidadmedida", () => datos.UnidadesMedida);
app.MapGet("/api/estado/recurso", () => datos.Estados.Where(e => e.IdEstado is Activo or Inactivo));
app.MapGet("/api/estado/operacion", () => datos.Estados.Where(e => e.IdEstado is Pendiente or Autorizado or Rechazado));
app.MapGet("/api/estado/login", () => datos.Estados.Where(e => e.IdEstado is CambiarClave or Habilitado));

// Empleados
app.MapPost("/api/empleado", (Empleado e) =>
{
    lock (datos)
    {
        if (datos.Empleados.Any(x => x.NroDocumento == e.NroDocumento || (e.Login != null && x.Login?.Userlogin == e.Login.Userlogin)))
            return Results.BadRequest("Datos duplicados");
        e.Estado = null;
        if (!CompletarEmpleado(e)) return Results.BadRequest("Datos incompletos");
        e.IdEmpleado = datos.Empleados.Max(x => x.IdEmpleado) + 1;
        e.FechaAlta = DateTime.Today;
        if (e.Login != null) e.Login.IdEstado = CambiarClave;
        datos.Empleados.Add(e);
        return Results.Ok();
    }
});
app.MapGet("/api/empleado/activo", () => Filtrar(datos.Empleados, e => e.Estado.IdEstado == Activo));
app.MapGet("/api/empleado/noactivo", () => Filtrar(datos.Empleados, e => e.Estado.IdEstado == Inactivo));
app.MapGet("/api/empleado/filtro", (string nombre, string apellido, int idSexo, int idEstado, int idPais, int idTipoRol, int idTipoDocumento, string nroDocumento) =>
{
    bool Contiene(string valor, string filtro) => string.IsNullOrEmpty(filtro) || (valor ?? "").Contains(filtro, StringComparison.OrdinalIgnoreCase);
    return Filtrar(datos.Empleados, e => Contiene(e.Nombre, nombre) && Contiene(e.Apellido, apellido)
        && (idSexo <= 0 || e.Sexo.IdSexo == idSexo) && (idEstado <= 0 || e.Estado.IdEstado == idEstado)
        && (idPais <= 0 || e.Pais.IdPais == idPais) && (idTipoRol <= 0 || e.Rol.TipoRol.IdTipoRol == idTipoRol)
        && (idTipoDocumento <= 0 || e.TipoDocumento.IdTipoDocumento == idTipoDocumento)
        && (string.IsNullOrEmpty(nroDocumento) || e.NroDocumento == nroDocumento));
});
app.MapPut("/api/empleado/{id:int}/baja", (int id) =>
{
    lock (datos)
    {
        var emp = datos.Empleados.FirstOrDefault(e => e.IdEmpleado == id);
        if (emp == null) return Results.NotFound();
        emp.Estado = EstadoPorId(Inactivo);
    }
    return Results.Ok(Filtrar(datos.Empleados, e => e.Estado.IdEstado == Activo));
});
app.MapGet("/api/empleado/{id:int}/telefono", (int id) =>
    Filtrar(datos.Empleados, e => e.IdEmpleado == id).FirstOrDefault() is Empleado e ? Results.Ok(e.Telefonos ?? new List<Telefono>()) : Results.NotFound());
app.MapGet("/api/empleado/{id:int}/mail", (int id) =>
    Filtrar(datos.Empleados, e => e.IdEmpleado == id).FirstOrDefault() is Empleado e ? Results.Ok(e.CorreoElectronico ?? new List<Mail>()) : Results.NotFound());

// Proveedores y productos
app.MapPost("/api/proveedor", (Proveedor p) =>
{
    lock (datos)
    {
        if (datos.Proveedores.Any(x => x.NroDocumento == p.NroDocumento)) return Results.BadRequest("Datos duplicados");
        p.Estado = null;
        if (!CompletarProveedor(p)) return Results.BadRequest("Datos incompletos");
        p.IdProveedor = datos.Proveedores.Max(x => x.IdProveedor) + 1;
        p.FechaAlta = DateTime.Today;
        datos.Proveedores.Add(p);
        return Results.Ok();
    }
});
app.MapGet("/api/proveedor/activo", () => Filtrar(datos.Proveedores, p => p.Estado.IdEstado == Activo));
app.MapGet("/api/proveedor/noactivo", () => Filtrar(datos.Proveedores, p => p.Estado.IdEstado == Inactivo));
app.MapGet("/api/proveedor/{id:int}/telefono", (int id) =>
    Filtrar(datos.Proveedores, p => p.IdProveedor == id).FirstOrDefault() is Proveedor p ? Results.Ok(p.Telefonos ?? new List<Telefono>()) : Results.NotFound());
app.MapGet("/api/proveedor/{id:int}/mail", (int id) =>
    Filtrar(datos.Proveedores, p => p.IdProveedor == id).FirstOrDefault() is Proveedor p ? Results.Ok(p.CorreoElectronico ?? new List<Mail>()) : Results.NotFound());
app.MapGet("/api/proveedor/{id:int}/banco", (int id) =>
    Filtrar(datos.Proveedores, p => p.IdProveedor == id).FirstOrDefault() is Proveedor p ? Results.Ok(p.Bancos ?? new List<Banco>()) : Results.NotFound());
app.MapGet("/api/proveedor/{id:int}/producto", (int id) => Filtrar(datos.Productos, p => p.IdProveedor == id));
app.MapPost("/api/producto", (Producto p) =>
{
    lock (datos)
    {
        if (string.IsNullOrWhiteSpace(p.Descripcion) || !datos.Proveedores.Any(x => x.IdProveedor == p.IdProveedor)
            || !datos.TiposProducto.Any(x => x.IdTipoProducto == p.IdTipoProducto))
            return Results.BadRequest("Datos incompletos");
        p.IdProducto = datos.Productos.Max(x => x.IdProducto) + 1;
        datos.Productos.Add(p);
        return Results.Ok();
    }
});

// Ordenes de compra: cada linea guarda su orden y su estado
app.MapPost("/api/ordencompra", (OrdenCompra orden) =>
{
    lock (datos)
    {
        var proveedor = datos.Proveedores.FirstOrDefault(p => p.IdProveedor == orden.Proveedor?.IdProveedor);
        var empleado = datos.Empleados.FirstOrDefault(e => e.IdEmpleado == orden.Empleado?.IdEmpleado);
        var detalles = orden.OrdenCompraDetalles ?? new List<OrdenCompraDetalle>();
        if (proveedor == null || empleado == null || detalles.Count == 0) return Results.BadRequest("Datos incompletos");
        int nro = datos.Lineas.Select(l => l.IdOrdenCompra).DefaultIfEmpty(0).Max() + 1;
        var lineas = new List<OrdenCompra_Detalle>();
        foreach (var d in detalles)
        {
            var producto = datos.Productos.FirstOrDefault(p => p.IdProducto == d.IdProducto && p.IdProveedor == proveedor.IdProveedor);
            var unidad = datos.UnidadesMedida.FirstOrDefault(u => u.IdUnidadMedida == d.IdUnidadMedida);
            if (producto == null || unidad == null || d.Cantidad <= 0) return Results.BadRequest("Datos incompletos");
            lineas.Add(new OrdenCompra_Detalle
            {
                IdOrdenCompra = nro,
                IdDetalleCompra = datos.Lineas.Count + lineas.Count + 1,
                Proveedor = new Proveedor { IdProveedor = proveedor.IdProveedor, RazonSocial = proveedor.RazonSocial },
                Producto = producto,
                TipoProducto = datos.TiposProducto.First(t => t.IdTipoProducto == producto.IdTipoProducto),
                Cantidad = d.Cantidad,
                Empleado = new Empleado { IdEmpleado = empleado.IdEmpleado, Nombre = empleado.Nombre },
                UnidadMedida = unidad,
                Estado = EstadoPorId(Pendiente),
                FechaAlta = DateTime.Today
            });
        }
        datos.Lineas.AddRange(lineas);
        return Results.Ok(nro);
    }
});
app.MapGet("/api/ordencompra/todo", () => Filtrar(datos.Lineas, l => true));
app.MapGet("/api/ordencompra/pendiente", () => Filtrar(datos.Lineas, l => l.Estado.IdEstado == Pendiente));
app.MapGet("/api/ordencompra/autorizado", () => Filtrar(datos.Lineas, l => l.Estado.IdEstado == Autorizado));
app.MapGet("/api/ordencompra/pendiente/{nro:int}", (int nro) => Filtrar(datos.Lineas, l => l.IdOrdenCompra == nro && l.Estado.IdEstado == Pendiente));
app.MapGet("/api/ordencompra/nroorden", () => Filtrar(datos.Lineas, l => l.Estado.IdEstado == Pendiente)
    .Select(l => l.IdOrdenCompra).Distinct().Select(n => new OrdenCompra { IdOrdenCompra = n, IdOrdenCompraString = n.ToString() }));
IResult CambiarEstadoOrden(int nro, int estado)
{
    lock (datos)
    {
        var lineas = datos.Lineas.Where(l => l.IdOrdenCompra == nro && l.Estado.IdEstado == Pendiente).ToList();
        if (lineas.Count == 0) return Results.BadRequest("La orden de compra no esta pendiente de autorizar");
        lineas.ForEach(l => l.Estado = EstadoPorId(estado));
        return Results.Ok(estado == Autorizado ? "Orden de compra autorizada" : "Orden de compra rechazada");
    }
}
app.MapPut("/api/ordencompra/{nro:int}/autorizar/{idEmpleado:int}", (int nro, int idEmpleado) => CambiarEstadoOrden(nro, Autorizado));
app.MapPut("/api/ordencompra/{nro:int}/rechazar/{idEmpleado:int}", (int nro, int idEmpleado) => CambiarEstadoOrden(nro, Rechazado));

app.Run();

// cuerpo del cambio de clave: la clave anterior y los datos nuevos del login
record CambioClave(string PasswordVieja, Login Login);

class Datos
{
    public List<Sexo> Sexos { get; set; }
    public List<TipoDocumento> TiposDocumento { get; set; }
    public List<Pais> Paises { get; set; }
    public List<TipoTelefono> TiposTelefono { get; set; }
    public List<PreguntaSecreta> PreguntasSecretas { get; set; }
    public List<TipoRol> TiposRol { get; set; }
    public List<Banco> Bancos { get; set; }
    public List<TipoProducto> TiposProducto { get; set; }
    public List<UnidadMedida> UnidadesMedida { get; set; }
    public List<Estado> Estados { get; set; }
    public List<Empleado> Empleados { get; set; }
    public List<Proveedor> Proveedores { get; set; }
    public List<Producto> Productos { get; set; }
    public List<OrdenCompra_Detalle> Lineas { get; set; } = new List<OrdenCompra_Detalle>();
}
